/*
 * A flat row with a result Id, startLag and skiveNr, plus plain int ids for ovelseDef, klasse,
 * mKlasse1 and mKlasse2 rather than objects.
 */
namespace SyneTro
{
  public class ResultatViewImpUpdate
  {
    public int Id { get; set; }
    public int startLag { get; set; }
    public int skiveNr { get; set; } // legges inn ved påmelding
    public int ovelseDef { get; set; }
    public int klasse { get; set; }
    public int mKlasse1 { get; set; }
    public int mKlasse2 { get; set; }
  }
}
