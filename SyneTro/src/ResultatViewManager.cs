/*
 * Bundles one arrangement with lists of related records into a single data-contract object. The
 * constructor sets every member to a new empty instance, so a fresh manager never holds a null
 * list or a null arrangement.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace SyneTro;

[DataContract]
public class ResultatViewManager {
  [DataMember]
  public Arrangement arr { get; set; }
  [DataMember]
  public List<StartLag> startLagList { get; set; }
  [DataMember]
  public List<Stevne> stevneList { get; set; }
  [DataMember]
  public List<Resultat> resultatList { get; set; }
  [DataMember]
  public List<ResultatViewStartLag> resultatListView { get; set; }
  [DataMember]
  public List<OvelseDef> ovelseDefList { get; set; }
  [DataMember]
  public List<Klasse> klasseList { get; set; }
  [DataMember]
  public List<Mklasse> mKlasseList { get; set; }

  public ResultatViewManager() {
    arr = new();
    startLagList = [];
    stevneList = [];
    resultatList = [];
    resultatListView = [];
    ovelseDefList = [];
    klasseList = [];
    mKlasseList = [];
  }
}
