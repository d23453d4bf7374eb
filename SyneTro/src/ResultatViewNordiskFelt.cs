/*
 * Carries one participant's scores as a flat record with no logic. It holds a total and
 * totinnertreff, sixteen sumr properties paired by suffix with sixteen ix properties, and two
 * delsum value/ix pairs. Name, club, class and identifier text complete the record, and all ints
 * start at zero and strings at null until assigned.
 */
using System;
namespace SyneTro;

public class ResultatViewNordiskFelt {
  public int deltId { get; set; }
  public int totsum { get; set; }
  public int totinnertreff { get; set; }
  public int sumr1 { get; set; }
  public int sumr2 { get; set; }
  public int sumr3 { get; set; }
  public int sumr4 { get; set; }
  public int sumr5 { get; set; }
  public int sumr6 { get; set; }
  public int sumr7 { get; set; }
  public int sumr8 { get; set; }
  public int sumr9 { get; set; }
  public int sumr10 { get; set; }
  public int sumr11 { get; set; }
  public int sumr12 { get; set; }
  public int sumr13 { get; set; }
  public int sumr14 { get; set; }
  public int sumr15 { get; set; }
  public int sumr16 { get; set; }
  public int ix1 { get; set; }
  public int ix2 { get; set; }
  public int ix3 { get; set; }
  public int ix4 { get; set; }
  public int ix5 { get; set; }
  public int ix6 { get; set; }
  public int ix7 { get; set; }
  public int ix8 { get; set; }
  public int ix9 { get; set; }
  public int ix10 { get; set; }
  public int ix11 { get; set; }
  public int ix12 { get; set; }
  public int ix13 { get; set; }
  public int ix14 { get; set; }
  public int ix15 { get; set; }
  public int ix16 { get; set; }
  public int mKlasseId { get; set; }
  public string enavn { get; set; }
  public string fnavn { get; set; }
  public string klubbNavn { get; set; }
  public string klasseNavn { get; set; }
  public string pelnetiaStevneId { get; set; }
  public string sa2OvelseDefId { get; set; }

  public int delsum1Ix { get; set; }
  public int delsum1 { get; set; }
  public int delsum2Ix { get; set; }
  public int delsum2 { get; set; }

  /// <summary>
  /// Stays at DateTime.MinValue unless set, because nothing in the class assigns it.
  /// </summary>
  public DateTime stevneStart { get; set; }
}
