/*
 * Groups per-row result-table entries under one rangId with a seriesCount. The constructor starts
 * both ints at zero and the list empty, so the list is never null.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace SyneTro;

[DataContract]
public class ResultatViewResTable {
  [DataMember]
  public int rangId { get; set; }
  [DataMember]
  public int seriesCount { get; set; }
  [DataMember]
  public List<ResultatViewResTableStartLag> resultResTableSlList { get; set; }

  public ResultatViewResTable() {
    rangId = 0;
    seriesCount = 0;
    resultResTableSlList = [];
  }


}
