/*
 * Pairs a start-lag id, number and date with its list of ResultatViewExp entries. The constructor
 * creates that list empty, so callers can add to it without checking for null.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace SyneTro;

[DataContract]
public class StartLagViewExp {
  [DataMember]
  public int Id { get; set; }
  [DataMember]
  public int nr { get; set; }
  [DataMember]
  public DateTime dato { get; set; }
  [DataMember]
  public List<ResultatViewExp> resultater { get; set; }

  public StartLagViewExp() {
    resultater = [];

  }

}
