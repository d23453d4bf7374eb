/*
 * Holds one flat row of live result data as plain auto-properties with no behaviour, so every
 * value is whatever the caller assigns. There is no constructor, so strings start as null and ints
 * and booleans as zero and false. Repeated data is spread over numbered properties rather than
 * collections: eight serierPerDel values, eight stage values and eight navnDel names, which
 * callers fill and read by the numeric suffix.
 */
namespace SyneTro;

public class ResultatViewLive {
  public int inrxId { get; set; }
  public string instanceId { get; set; }
  public int inrxStevneId { get; set; }
  public int inrxStartLagId { get; set; }
  public int skiveNr { get; set; }
  public string deltakerNavn { get; set; }
  public string fNavn { get; set; }
  public string eNavn { get; set; }
  public string klubbNavn { get; set; }
  public int inrxDeltakerId { get; set; }
  public string klasse { get; set; }
  public string mKlasse1 { get; set; }
  public string mKlasse2 { get; set; }
  public string inrxKlasseId { get; set; }
  public string inrxMKlasse1Id { get; set; }
  public string inrxMKlasse2Id { get; set; }
  public string ovelseNavn { get; set; }
  public string ovelseKortNavn { get; set; }
  public int inrxOvelseDefId { get; set; }
  public string inrxOvelseDId { get; set; }
  public int trackVal { get; set; }
  public string kommentar { get; set; }
  public bool statDnf { get; set; }
  public bool statDns { get; set; }
  public bool statDsq { get; set; }
  /// <summary>
  /// The eight serierPerDel properties form a fixed group numbered 1 to 8 by suffix; there is no
  /// ninth slot, so data with more parts has nowhere to go in this class.
  /// </summary>
  public int serierPerDel1 { get; set; }
  public int serierPerDel2 { get; set; }
  public int serierPerDel3 { get; set; }
  public int serierPerDel4 { get; set; }
  public int serierPerDel5 { get; set; }
  public int serierPerDel6 { get; set; }
  public int serierPerDel7 { get; set; }
  public int serierPerDel8 { get; set; }
  public int stage1 { get; set; }
  public int stage2 { get; set; }
  public int stage3 { get; set; }
  public int stage4 { get; set; }
  public int stage5 { get; set; }
  public int stage6 { get; set; }
  public int stage7 { get; set; }
  public int stage8 { get; set; }
  /// <summary>
  /// Spelled Pr rather than Per, and it stands apart from the numbered serierPerDel group above.
  /// </summary>
  public int serierPrDelsum { get; set; }
  public string navnDel1 { get; set; }
  public string navnDel2 { get; set; }
  public string navnDel3 { get; set; }
  public string navnDel4 { get; set; }
  public string navnDel5 { get; set; }
  public string navnDel6 { get; set; }
  public string navnDel7 { get; set; }
  public string navnDel8 { get; set; }
  public int skPerSerie { get; set; }
  public int rangId { get; set; }
  public int ovVariant { get; set; }
  public string liveDigits { get; set; }
  public string liveDigits2 { get; set; }
  public bool ssp { get; set; }
  /// <summary>
  /// C# keeps this as a separate member from the int inrxId above: the two differ only by letter
  /// case and have different types, so the casing chosen decides which one is read or written.
  /// </summary>
  public string InrxId { get; set; }
  public string InrXHeatId { get; set; }
  public string PelnetiaPersonId { get; set; }
  public string PelnetiaPersonSa2Id { get; set; }
  public int InrxExId { get; set; }
  public bool km { get; set; }
  public bool dm { get; set; }
  public bool nm { get; set; }
  public int sortOrderClass { get; set; }
  public int sortOrderMClass1 { get; set; }
  public int sortOrderMClass2 { get; set; }
  public bool ttList { get; set; }
}
