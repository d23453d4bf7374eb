/*
 * A minimal pair of an int Id and a navn string that is null until set.
 */
namespace SyneTro
{
  public class ResultatViewIdName
  {
    public int Id { get; set; }
    public string navn { get; set; }
  }


}
