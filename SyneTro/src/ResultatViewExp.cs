/*
 * Flattens a result into a data contract row of display text and int ids for the exercise, klasse,
 * two Mklasse and two lag slots. It has no navigation objects, so only values and keys travel.
 */
using System.Runtime.Serialization;

// For SpkResults, WebResults

namespace SyneTro
{
  [DataContract]
  public class ResultatViewExp
  {
    [DataMember]
    public int Id { get; set; }
    [DataMember]
    public int standplass { get; set; }
    [DataMember]
    public string navn { get; set; }
    [DataMember]
    public string klubbNavn { get; set; }
    [DataMember]
    public string ovelseNavn { get; set; }
    [DataMember]
    public int ovelseId { get; set; }
    [DataMember]
    public int klasseId { get; set; }
    [DataMember]
    public int mKlasseId1 { get; set; }
    [DataMember]
    public int mKlasseId2 { get; set; }
    [DataMember]
    public int lagId1 { get; set; }
    [DataMember]
    public int lagId2 { get; set; }

  }
}
