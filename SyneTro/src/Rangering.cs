/*
 * A plain named record with an lid value and a list of HovedOvelse that is null until assigned.
 */
using System.Collections.Generic;
namespace SyneTro
{
  public class Rangering
  {
    public int Id { get; set; }
    public string navn { get; set; }
    public int lid { get; set; }
    public List<HovedOvelse> HovedOvelser { get; set; }

  }
}
