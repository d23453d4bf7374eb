/*
 * Holds a ranking row for one deltId in one ovelseDefId. It carries placement as both text and an
 * int, prize fields, totals, sixteen sumr/ix pairs, status flags, team ids and descriptive text.
 * The class is marked Serializable and excludes no member, and every value is zero, false or null
 * until assigned.
 */
using System;

namespace SyneTro;
[Serializable]
public class ResultatViewRang {
  public int ovelseDefId { get; set; }

  public string ovelsenavn { get; set; }

  public int deltId { get; set; }

  public int klubbId { get; set; }

  /// <summary>
  /// plassering is the display text and plasseringVal below it is the integer form; nothing here
  /// keeps the two in step, so a caller must update both.
  /// </summary>
  public string plassering { get; set; }

  public int plasseringVal { get; set; }

  public int premie { get; set; }

  public int bestemPremie { get; set; }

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

  public int klasseId { get; set; }

  public int mKlasseId { get; set; }

  public string perTreffRangStr { get; set; }

  public string enavn { get; set; }

  public string fnavn { get; set; }

  public string klubbNavn { get; set; }

  public bool omskyting { get; set; }

  public bool medal { get; set; }

  public int totOmskyting { get; set; }

  public double totFinale { get; set; }

  public int lagId { get; set; }

  public int lagDeltId1 { get; set; }

  public int lagDeltId2 { get; set; }

  /// <summary>
  /// The status booleans are independent properties, so several can be true at once; any rule that
  /// only one applies must come from the code that sets them.
  /// </summary>
  public bool statdns { get; set; }

  public bool statdnf { get; set; }

  public bool statdsq { get; set; }

  public string dsqCause { get; set; }

  public bool statcomplete { get; set; }
  public bool statincomplete { get; set; }

  public string infoOpprFinText { get; set; }

  public string infoOmskText { get; set; }

  public string infoPremieText { get; set; }

  public string lagNavn { get; set; }
  public bool utenlStatsb { get; set; }
  public double rankingPoints { get; set; }
  public string sa2IdPerson { get; set; }
  public string pelnetiaIdPerson { get; set; }
  public string sa2IdOrganization { get; set; }
  public bool klassepremiering { get; set; }
}
