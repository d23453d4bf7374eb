/*
 * Holds the text for one entry of the start-kort view with no logic: standplass, names, club,
 * ovelse, classes, stevnenr, a skivenr from/to range kept as strings, and a person id string.
 */
namespace SyneTro;

public class ResultatViewStartKort {
  public int standplass { get; set; }
  public string fnavn { get; set; }
  public string enavn { get; set; }
  public string klubbShortNavn { get; set; }
  public string klubbNavn { get; set; }
  public string ovelseNavn { get; set; }
  public string klasse { get; set; }
  public string mKlasse1 { get; set; }
  public string mKlasse2 { get; set; }
  public string stevnenr { get; set; }
  public string skivenrFra { get; set; }
  public string skivenrTil { get; set; }
  public string pelnetiaId { get; set; }
}
