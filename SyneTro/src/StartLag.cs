/*
 * Defines a data-contract start-lag record linked by id to an Arrangement and a HovedOvelse. Only
 * the id properties are DataMembers, so the two navigation objects are left out of serialized
 * output.
 */
using System;
using System.Runtime.Serialization;

namespace SyneTro;

[DataContract]
public class StartLag {
  [DataMember]
  public int Id { get; set; }
  [DataMember]
  public string instanceId { get; set; }
  [DataMember]
  public string inrxId { get; set; }
  [DataMember]
  public int nr { get; set; }
  [DataMember]
  public DateTime dato { get; set; }
  [DataMember]
  public string stplassleder { get; set; }
  [DataMember]
  public string sa2Id { get; set; }
  [DataMember]
  public int ArrangementId { get; set; }
  public Arrangement? Arrangement { get; set; }
  [DataMember]
  public int HovedOvelseId { get; set; }
  public HovedOvelse HovedOvelse { get; set; }

  /// <summary>
  /// Sets nr to zero, dato to the local time at construction, and stplassleder and sa2Id to empty
  /// strings; instanceId and inrxId are not set and stay null.
  /// </summary>
  public StartLag() {
    nr = 0;
    dato = DateTime.Now;
    stplassleder = string.Empty;
    sa2Id = string.Empty;
  }
}
