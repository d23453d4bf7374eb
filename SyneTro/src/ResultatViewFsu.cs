/*
 * A flat row that pairs Stevne data (dato, sted, arrangorklubb, stevnenr) with fnavn, enavn,
 * klubbNavn, class texts, totsum, innertreff and krets. It has no serialization attributes and no
 * keys, only copied values.
 */
using System;
namespace SyneTro
{
  public class ResultatViewFsu
  {
    public DateTime dato { get; set; }
    public string sted { get; set; } // stevnested
    public string arrangorklubb { get; set; } // stevne.klubbnavn
    public string ovelse { get; set; }
    public string fsuid { get; set; }
    public string klasse { get; set; }
    public string mKlasse { get; set; }
    public string fnavn { get; set; }
    public string enavn { get; set; }
    public string klubbNavn { get; set; }
    public int totsum { get; set; }
    public int innertreff { get; set; }
    public string krets { get; set; }
    public string stevnenr { get; set; } // stevne.Stevnenr
  }
}
