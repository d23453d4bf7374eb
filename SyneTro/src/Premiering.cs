/*
 * Three records share the premiestart, premieandel, premiebestem and premietype fields. The first
 * is a named general record. The second is a per-Stevne copy linked to Stevne and HovedOvelse by
 * serialized int ids. The third is a flat view that adds the HovedOvelse name in place of the
 * object.
 */
using System;
using System.Runtime.Serialization;
namespace SyneTro
{
  [DataContract]
  public class Premiering
  {
    [DataMember]
    public int Id { get; set; }

    [DataMember]
    public string navn { get; set; }
    [DataMember]
    public int premiestart { get; set; }
    [DataMember]
    public int premieandel { get; set; }
    [DataMember]
    public int premiebestem { get; set; }

    [DataMember]
    public string premietype { get; set; }

  }
  /// <summary>
  /// This class is also [Serializable], so a field-based serializer takes every backing field, the
  /// Stevne and HovedOvelse objects included. The data contract keeps only the two ids.
  /// </summary>
  [DataContract, Serializable]
  public class PremieringStevne
  {
    [DataMember]
    public int Id { get; set; }

    [DataMember]
    public int premiestart { get; set; }
    [DataMember]
    public int premieandel { get; set; }
    [DataMember]
    public int premiebestem { get; set; }
    [DataMember]
    public string premietype { get; set; }
        
    // StevneId-forholdet
    [DataMember]
    public int StevneId { get; set; }
    // Navigerings-egenskapen
    public Stevne Stevne { get; set; }

    // HovedOvelseId-forholdet
    [DataMember]
    public int HovedOvelseId { get; set; }
    // Navigerings-egenskapen
    public HovedOvelse HovedOvelse { get; set; }


  }
  /// <summary>
  /// This view has no serialization attributes. hovedOvelseId and hovedOvelseNavn hold copied
  /// values instead of a navigation object.
  /// </summary>
  public class PremieringStevneView
  {
    public int Id { get; set; }
    public int premiestart { get; set; }
    public int premieandel { get; set; }
    public int premiebestem { get; set; }
    public string premietype { get; set; }

    public string hovedOvelseNavn { get; set; }
    public int hovedOvelseId { get; set; }
  }
}
