/*
 * Describes one row of a result table as a data contract, and every property is marked DataMember,
 * so all of them appear when serialized with DataContractSerializer. Next to the identity text it
 * keeps eight numbered serierpdelovelse ints, with matching delsumDelOvelse and
 * innertreffDelOvelse members typed as strings. Sixteen ix ints, overall totals and limits follow,
 * and with no constructor the strings start as null and the ints at zero.
 */
using System.Runtime.Serialization;

namespace SyneTro;

[DataContract]
public class ResultatViewResTableStartLag {
  [DataMember]
  public int Id { get; set; }
  [DataMember]
  public int rangId { get; set; }
  [DataMember]
  public int standplass { get; set; }
  [DataMember]
  public string enavn { get; set; }
  [DataMember]
  public string fnavn { get; set; }
  [DataMember]
  public string klubbNavn { get; set; }
  [DataMember]
  public string ovelseNavn { get; set; }

  [DataMember]
  public int serierpdelovelse1 { get; set; }
  [DataMember]
  public int serierpdelovelse2 { get; set; }
  [DataMember]
  public int serierpdelovelse3 { get; set; }
  [DataMember]
  public int serierpdelovelse4 { get; set; }
  [DataMember]
  public int serierpdelovelse5 { get; set; }
  [DataMember]
  public int serierpdelovelse6 { get; set; }
  [DataMember]
  public int serierpdelovelse7 { get; set; }
  [DataMember]
  public int serierpdelovelse8 { get; set; }
  /// <summary>
  /// Unlike the int serierpdelovelse group above, these subtotals are typed as string, so any
  /// arithmetic on them needs parsing first and must allow for null when a slot was never assigned.
  /// </summary>
  [DataMember]
  public string delsumDelOvelse1 { get; set; }
  [DataMember]
  public string delsumDelOvelse2 { get; set; }
  [DataMember]
  public string delsumDelOvelse3 { get; set; }
  [DataMember]
  public string delsumDelOvelse4 { get; set; }
  [DataMember]
  public string delsumDelOvelse5 { get; set; }
  [DataMember]
  public string delsumDelOvelse6 { get; set; }
  [DataMember]
  public string delsumDelOvelse7 { get; set; }
  [DataMember]
  public string delsumDelOvelse8 { get; set; }
  [DataMember]
  public string innertreffDelOvelse1 { get; set; }
  [DataMember]
  public string innertreffDelOvelse2 { get; set; }
  [DataMember]
  public string innertreffDelOvelse3 { get; set; }
  [DataMember]
  public string innertreffDelOvelse4 { get; set; }
  [DataMember]
  public string innertreffDelOvelse5 { get; set; }
  [DataMember]
  public string innertreffDelOvelse6 { get; set; }
  [DataMember]
  public string innertreffDelOvelse7 { get; set; }
  [DataMember]
  public string innertreffDelOvelse8 { get; set; }
  /// <summary>
  /// The ix group has sixteen slots while the per-part groups above have eight, so ixN does not
  /// line up one to one with serierpdelovelseN.
  /// </summary>
  [DataMember]
  public int ix1 { get; set; }
  [DataMember]
  public int ix2 { get; set; }
  [DataMember]
  public int ix3 { get; set; }
  [DataMember]
  public int ix4 { get; set; }
  [DataMember]
  public int ix5 { get; set; }
  [DataMember]
  public int ix6 { get; set; }
  [DataMember]
  public int ix7 { get; set; }
  [DataMember]
  public int ix8 { get; set; }
  [DataMember]
  public int ix9 { get; set; }
  [DataMember]
  public int ix10 { get; set; }
  [DataMember]
  public int ix11 { get; set; }
  [DataMember]
  public int ix12 { get; set; }
  [DataMember]
  public int ix13 { get; set; }
  [DataMember]
  public int ix14 { get; set; }
  [DataMember]
  public int ix15 { get; set; }
  [DataMember]
  public int ix16 { get; set; }
  [DataMember]
  public int seriePerRang { get; set; }
  [DataMember]
  public int totinnertreff { get; set; }
  [DataMember]
  public int totsum { get; set; }
  /// <summary>
  /// skuddPerSerie, maxPerSerie and maxTotalt are plain values with no check between them, such as
  /// maxTotalt matching maxPerSerie times a series count; whoever fills the row must keep them
  /// consistent.
  /// </summary>
  [DataMember]
  public int skuddPerSerie { get; set; }
  [DataMember]
  public int maxPerSerie { get; set; }
  [DataMember]
  public int maxTotalt { get; set; }
}
