/*
 * Represents one start-list entry as a data contract that joins stevne, person name, klubb,
 * ovelse, klasse, lag and contact values into one flat object. Every property is a DataMember, so
 * all of them appear in serialized output, and the DateTime stays at DateTime.MinValue unless
 * assigned.
 */
using System;
using System.Runtime.Serialization;

namespace SyneTro;

[DataContract]
public class ResultatViewStartLag {


  [DataMember]
  public int Id { get; set; }
  [DataMember]
  public int stevneId { get; set; }
  [DataMember]
  public string stevneNavn { get; set; }
  [DataMember]
  public int standplass { get; set; }
  [DataMember]
  public string fnavn { get; set; }
  [DataMember]
  public string enavn { get; set; }
  [DataMember]
  public int deltakerId { get; set; }
  [DataMember]
  public string klubbShortNavn { get; set; }
  [DataMember]
  public string klubbNavn { get; set; }
  [DataMember]
  public string ovelseNavn { get; set; }
  [DataMember]
  public int ovelseDefId { get; set; }
  [DataMember]
  public string klasseNavn { get; set; }
  [DataMember]
  public string mKlasseNavn1 { get; set; }
  [DataMember]
  public string mKlasseNavn2 { get; set; }
  [DataMember]
  public bool godkjVpn { get; set; }
  [DataMember]
  public bool betstartkont { get; set; }
  [DataMember]
  public int lagId1 { get; set; }
  [DataMember]
  public int lagId2 { get; set; }
  [DataMember]
  public int startLagId { get; set; }
  [DataMember]
  public DateTime startLagDato { get; set; }
  [DataMember]
  public int startLagNr { get; set; }
  /// <summary>
  /// The lag1 and lag2 flags are separate from lagId1, lagId2 and the lag1navn and lag2navn names,
  /// and nothing here ties them together, so a flag can be false while an id is nonzero unless the
  /// code filling the object keeps them aligned.
  /// </summary>
  [DataMember]
  public bool lag1 { get; set; }
  [DataMember]
  public bool lag2 { get; set; }
  [DataMember]
  public string lag1navn { get; set; }
  [DataMember]
  public string lag2navn { get; set; }
  [DataMember]
  public string pelnetiaId { get; set; }
  [DataMember]
  public int klubbId { get; set; }
  [DataMember]
  public string adresse { get; set; }
  [DataMember]
  public string postkode { get; set; }
  [DataMember]
  public string sted { get; set; }
  [DataMember]
  public string epost { get; set; }
  [DataMember]
  public string telefon { get; set; }
}
