using System.Runtime.Serialization;
// For senere å sjekke, tilordne diverse liveTrackData.
namespace SyneTro
{
  /// <summary>
  /// Wraps a result with its ranking data for assigning live tracking values.
  /// </summary>
  [DataContract]
  public class ResultatViewForLiveUpdate
  {
    [DataMember]
    public Resultat resultat { get; set; }
    [DataMember]
    public int seriePerRang { get; set; }
    [DataMember]
    public int rangeringId { get; set; }

  }
}
