/*
 * Holds one exercise definition as a data contract record. It carries names, eight numbered
 * delovelsenavn and serierpdelovelse slots, limits, class values, external ids and eight stage
 * values. DataContractSerializer copies only the [DataMember] members, so finalenavn2,
 * serierpfinale1, serierpfinale2 and the navigation properties are left out of serialized copies.
 * HovedOvelseId is the serialized link to the parent, and nothing in this class fills the object
 * or list members. PamKontrView is a separate flat set of flags and ids.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;
namespace SyneTro
{
  [DataContract]
  public class OvelseDef
  {
    [DataMember]
    public int Id { get; set; }
    [DataMember]
    public string navn { get; set; }
    [DataMember]
    public string kortNavn { get; set; }
    /// <summary>
    /// The eight delovelsenavn slots pair by number with serierpdelovelse1 to 8. An unused name
    /// slot stays null while its int partner stays 0.
    /// </summary>
    [DataMember]
    public string delovelsenavn1 { get; set; }
    [DataMember]
    public string delovelsenavn2 { get; set; }
    [DataMember]
    public string delovelsenavn3 { get; set; }
    [DataMember]
    public string delovelsenavn4 { get; set; }
    [DataMember]
    public string delovelsenavn5 { get; set; }
    [DataMember]
    public string delovelsenavn6 { get; set; }
    [DataMember]
    public string delovelsenavn7 { get; set; }
    [DataMember]
    public string delovelsenavn8 { get; set; }
    /// <summary>
    /// These ints default to 0. A definition that fills only parts 1 and 2 therefore reads 0 for
    /// serierpdelovelse3 to 8, and that looks the same as an explicit zero.
    /// </summary>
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
    [DataMember]
    public int skuddpserie { get; set; }
    [DataMember]
    public int seriePerRang { get; set; }
    [DataMember]
    public int finalister { get; set; }
    [DataMember]
    public int serierpomsk1 { get; set; }
    [DataMember]
    public int serierpomsk2 { get; set; }
    [DataMember]
    public bool klasseforing { get; set; }
    [DataMember]
    public int klassea { get; set; }
    [DataMember]
    public int klasseb { get; set; }
    [DataMember]
    public int klassec { get; set; }
    [DataMember]
    public bool beskyttet { get; set; }
    [DataMember]
    public string fsuid { get; set; }
    [DataMember]
    public int nifId { get; set; }
    [DataMember]
    public int nifRankingId { get; set; }
    [DataMember]
    public string mlCat { get; set; }
    [DataMember]
    public string mlTarget { get; set; }
    /// <summary>
    /// The = 0 and = false initialisers here and on ttList and stage1 to 8 equal the type defaults.
    /// DataContractSerializer skips initialisers, but the value after deserialization is the same 0
    /// or false.
    /// </summary>
    [DataMember]
    public int liveTrackVal { get; set; } = 0;
    [DataMember]
    public string liveDigits { get; set; }
    [DataMember]
    public string liveDigits2 { get; set; }
    [DataMember]
    public bool ssp { get; set; }
    [DataMember]
    public int sort { get; set; }
    [DataMember]
    public int lid { get; set; }
    [DataMember]
    public int maxPerSerie { get; set; }
    [DataMember]
    public int maxTotalt { get; set; }
    [DataMember]
    public string finalenavn1 { get; set; }
    /// <summary>
    /// These three have no [DataMember], unlike finalenavn1. A DataContractSerializer round trip
    /// returns them as null and 0 even when they were set.
    /// </summary>
    public string finalenavn2 { get; set; }
    public int serierpfinale1 { get; set; }
    public int serierpfinale2 { get; set; }
    [DataMember]
    public string omsknavn1 { get; set; }
    [DataMember]
    public string omsknavn2 { get; set; }
    [DataMember]
    public bool mestOmskyting { get; set; }
    [DataMember]
    public string sa2Id { get; set; }
    [DataMember]
    public string inrxId { get; set; }
    [DataMember]
    public bool ttList { get; set; } = false;
    [DataMember]
    public int stage1 { get; set; } = 0;
    [DataMember]
    public int stage2 { get; set; } = 0;
    [DataMember]
    public int stage3 { get; set; } = 0;
    [DataMember]
    public int stage4 { get; set; } = 0;
    [DataMember]
    public int stage5 { get; set; } = 0;
    [DataMember]
    public int stage6 { get; set; } = 0;
    [DataMember]
    public int stage7 { get; set; } = 0;
    [DataMember]
    public int stage8 { get; set; } = 0;

    /// <summary>
    /// This is the serialized parent key. The HovedOvelse object below is not serialized, so a
    /// deserialized copy keeps only this id and the object is null.
    /// </summary>
    [DataMember]
    public int HovedOvelseId { get; set; }

    //Navigerings egenskaper
    public HovedOvelse HovedOvelse { get; set; }
    /// <summary>
    /// The lists are not initialised here, so each one is null until something assigns it, and
    /// reading Count on a fresh instance throws.
    /// </summary>
    public List<Lag> Lags { get; set; }
    public List<Resultat> Resultater { get; set; }
    public List<KlasseReg> KlasseRegister { get; set; }
    
  }
  /// <summary>
  /// This class has no [DataContract]. Nothing ties its flags together, so fullLag1 and fullLag2
  /// can both be true.
  /// </summary>
  public class PamKontrView
  {
    public bool sameHovedOvelseId { get;set;}
    public bool inOvelse { get; set; }
    public bool inStartLag { get; set; }
    public bool fullLag1 { get; set; }
    public bool fullLag2 { get; set; }
    public int emptyMklasseId { get; set; }
    public int klubbId { get; set; }
    public int startLagNr { get; set; }
  }
}
