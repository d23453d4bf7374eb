/*
 * Holds one flat result row with no logic. It has dato, arrangorklubb, stevnenr and sted text,
 * person and klubb names, ovelse and class text, and the godkjVpn and betalt flags. Sixteen
 * numbered s and ix integer pairs follow, then innertreff, totsum, the oppdatert time and
 * oppdatertAv.
 */
using System;

namespace SyneTro;

public class ResultatViewTable {
  public DateTime dato { get; set; }
  public string arrangorklubb { get; set; }
  public string stevnenr { get; set; }
  public string sted { get; set; }
  public string fnavn { get; set; }
  public string enavn { get; set; }
  public string fdato { get; set; }
  public string klubbNavn { get; set; }
  public string ovelse { get; set; }
  public string klasse { get; set; }
  public string mKlasse1 { get; set; }
  public string mKlasse2 { get; set; }
  public bool godkjVpn { get; set; }
  public bool betalt { get; set; }
  /// <summary>
  /// Each sN is declared next to its ixN, with pairs from 1 to 16 and no collection behind them, so
  /// code must address every slot by its name.
  /// </summary>
  public int s1 { get; set; }
  public int ix1 { get; set; }
  public int s2 { get; set; }
  public int ix2 { get; set; }
  public int s3 { get; set; }
  public int ix3 { get; set; }
  public int s4 { get; set; }
  public int ix4 { get; set; }
  public int s5 { get; set; }
  public int ix5 { get; set; }
  public int s6 { get; set; }
  public int ix6 { get; set; }
  public int s7 { get; set; }
  public int ix7 { get; set; }
  public int s8 { get; set; }
  public int ix8 { get; set; }
  public int s9 { get; set; }
  public int ix9 { get; set; }
  public int s10 { get; set; }
  public int ix10 { get; set; }
  public int s11 { get; set; }
  public int ix11 { get; set; }
  public int s12 { get; set; }
  public int ix12 { get; set; }
  public int s13 { get; set; }
  public int ix13 { get; set; }
  public int s14 { get; set; }
  public int ix14 { get; set; }
  public int s15 { get; set; }
  public int ix15 { get; set; }
  public int s16 { get; set; }
  public int ix16 { get; set; }
  public int innertreff { get; set; }
  public int totsum { get; set; }
  /// <summary>
  /// Stays at DateTime.MinValue unless assigned, as does dato, because the class has no
  /// constructor.
  /// </summary>
  public DateTime oppdatert { get; set; }
  public string oppdatertAv { get; set; }
}
