/*
 * A [Serializable] flat row of totals keyed by lagId with a klasse text. A field-based serializer
 * copies every backing field.
 */
using System;

namespace SyneTro
{
  [Serializable]
  public class ResultatViewLag
  {
    // lagresultat, (Team results)
    public int lagId { get; set; }
    public string enavn { get; set; }
    public string fnavn { get; set; }
    public int totsum { get; set; }
    public int totinnertreff { get; set; }
    public int totOmskyting { get; set; }
    public string klasse { get; set; }
  }
}
