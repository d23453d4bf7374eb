/*
 * Two shapes for one result. The first is a flat display row whose id carries the result id. The
 * second is a data contract bundle of a Resultat, its OvelseDef and an int limit.
 */
using System.Runtime.Serialization;

namespace SyneTro
{
  public class ResultatViewElTgt
  {
    public int standplass { get; set; }
    public string enavn { get; set; }
    public string fnavn { get; set; }
    public string klubbNavn { get; set; }
    public string klasse { get; set; }      // non null string
    public string mlCat { get; set; }       // non null string
    public int id { get; set; }  // NB egen Id (settes til ResultatId)
  }

  [DataContract]
  public class ResultatViewElTgtVerification
  {
    [DataMember]
    public Resultat resultat { get; set; }
    [DataMember]
    public OvelseDef ovelseDef { get; set; }
    [DataMember]
    public int shotCountMax { get; set; }
    /// <summary>
    /// The constructor fills both objects and zeroes the limit. DataContractSerializer skips
    /// constructors, though, so a deserialized instance that lacks those members holds null.
    /// </summary>
    public ResultatViewElTgtVerification()
    {
      this.resultat = new Resultat();
      this.ovelseDef = new OvelseDef();
      shotCountMax = 0;
    }
  }
}
