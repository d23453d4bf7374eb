/*
 * Stores one result row as a data contract. It holds sixteen sumr and ix slots, string and int
 * subtotals for eight parts, omskyting and final totals, status flags, managed league export
 * fields and an update stamp. It also has int keys to Stevne, Deltaker, OvelseDef, Klubb, Klasse
 * and two Mklasse. Each key is serialized but its paired navigation object is not, so a
 * deserialized copy carries ids only. Every field is independent: nothing in the class computes
 * totals from parts or keeps flags consistent.
 */
using System;
using System.Runtime.Serialization;
namespace SyneTro
{
  [DataContract]
  public class Resultat
  {
    [DataMember]
    public int Id { get; set; }

    /// <summary>
    /// instanceId and inrxId are free strings with no format enforced here, and both are null until
    /// set.
    /// </summary>
    [DataMember]
    public string instanceId { get; set; }
    [DataMember]
    public string inrxId { get; set; }

    [DataMember]
    public int standplass { get; set; }
    
    #region sumr1..sumr12
    // knyttes til section i OvelseDef
    [DataMember]
    public int sumr1 { get; set; }
    /// <summary>
    /// sumr1 to sumr16 give sixteen slots, twice the eight named parts in OvelseDef. This class
    /// does not map slots to parts.
    /// </summary>
    [DataMember]
    public int sumr2 { get; set; }
    [DataMember]
    public int sumr3 { get; set; }
    [DataMember]
    public int sumr4 { get; set; }
    [DataMember]
    public int sumr5 { get; set; }
    [DataMember]
    public int sumr6 { get; set; }
    [DataMember]
    public int sumr7 { get; set; }
    [DataMember]
    public int sumr8 { get; set; }
    [DataMember]
    public int sumr9 { get; set; }
    [DataMember]
    public int sumr10 { get; set; }
    [DataMember]
    public int sumr11 { get; set; }
    [DataMember]
    public int sumr12 { get; set; }
    [DataMember]
    public int sumr13 { get; set; }
    [DataMember]
    public int sumr14 { get; set; }
    [DataMember]
    public int sumr15 { get; set; }
    [DataMember]
    public int sumr16 { get; set; }
    #endregion

    #region ix1..16
    // knyttes til section i OvelseDef
    [DataMember]
    public int ix1 { get; set; }
    /// <summary>
    /// ix1 to ix16 run parallel by number to the sixteen sumr slots, and both sets default to 0.
    /// </summary>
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
    #endregion ix1..16

    #region sumTreff 
    // override innertreff A8 i xml, det samme i Feltskyting 
    // (hvor det er maksdiff som gjelder)
    [DataMember]
    public int totinnertreff { get; set; }
    /// <summary>
    /// totsum is stored, not derived. Changing a sumr or sumDelOvelse value leaves it unchanged
    /// until code sets it again.
    /// </summary>
    [DataMember]
    public int totsum { get; set; }
    /// <summary>
    /// These are per-part texts for the eight parts, null until set. The class does not parse or
    /// check their format.
    /// </summary>
    [DataMember]
    public string serierDelOvelse1 { get; set; }
    [DataMember]
    public string serierDelOvelse2 { get; set; }
    [DataMember]
    public string serierDelOvelse3 { get; set; }
    [DataMember]
    public string serierDelOvelse4 { get; set; }
    [DataMember]
    public string serierDelOvelse5 { get; set; }
    [DataMember]
    public string serierDelOvelse6 { get; set; }
    [DataMember]
    public string serierDelOvelse7 { get; set; }
    [DataMember]
    public string serierDelOvelse8 { get; set; }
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
    #endregion

    /// <summary>
    /// Each delsumDelOvelse string has an int twin in sumDelOvelse1 to 8 further down. The two are
    /// set separately, so they can disagree.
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
    public int sumDelOvelse1 { get; set; }
    [DataMember]
    public int sumDelOvelse2 { get; set; }
    [DataMember]
    public int sumDelOvelse3 { get; set; }
    [DataMember]
    public int sumDelOvelse4 { get; set; }
    [DataMember]
    public int sumDelOvelse5 { get; set; }
    [DataMember]
    public int sumDelOvelse6 { get; set; }
    [DataMember]
    public int sumDelOvelse7 { get; set; }
    [DataMember]
    public int sumDelOvelse8 { get; set; }

    [DataMember]
    public string perTreffRangStr { get; set; }


    /// <summary>
    /// The four omskyting texts pair by suffix (none, Km, Dm, Nm) with the int totals below, and
    /// delsumFinale pairs with totFinale.
    /// </summary>
    [DataMember]
    public string delsumOmskyting { get; set; }
    [DataMember]
    public string delsumOmskytingKm { get; set; }
    [DataMember]
    public string delsumOmskytingDm { get; set; }
    [DataMember]
    public string delsumOmskytingNm { get; set; }
    [DataMember]
    public string delsumFinale { get; set; }

    [DataMember]
    public int totOmskyting { get; set; }
    [DataMember]
    public int totOmskytingKm { get; set; }
    [DataMember]
    public int totOmskytingDm { get; set; }
    [DataMember]
    public int totOmskytingNm { get; set; }
    /// <summary>
    /// totFinale is a double, so it can hold a fraction such as 102.4, while every other total is
    /// an int.
    /// </summary>
    [DataMember]
    public double totFinale { get; set; }

    /// <summary>
    /// skivenrFra and skivenrTil are strings, so comparisons on them are textual: "10" sorts before
    /// "9".
    /// </summary>
    [DataMember]
    public string skivenrFra { get; set; }
    [DataMember]
    public string skivenrTil { get; set; }

    /// <summary>
    /// Each active flag is independent of its lagId, so lag1active can be true while lagId1 is
    /// still 0.
    /// </summary>
    [DataMember]
    public bool lag1active { get; set; }

    [DataMember]
    public bool lag2active { get; set; }

    [DataMember]
    public bool betstartkont { get; set; }

    [DataMember]
    public bool godkjVpn { get; set; }

    [DataMember]
    public bool utbetpremie { get; set; }

    [DataMember]
    public int startLagId { get; set; }

    [DataMember]
    public int lagId1 { get; set; }

    [DataMember]
    public int lagId2 { get; set; }

    /// <summary>
    /// The six stat flags are separate bools, so several can be true at once. dsqCause is a free
    /// string and is not cleared when statdsq is false.
    /// </summary>
    [DataMember]
    public bool statinit { get; set; }

    [DataMember]
    public bool statcomplete { get; set; }

    [DataMember]
    public bool statincomplete { get; set; }

    [DataMember]
    public bool statdnf { get; set; }

    [DataMember]
    public bool statdns { get; set; }

    [DataMember]
    public bool statdsq { get; set; }
    [DataMember]
    public string dsqCause { get; set; }

    /// <summary>
    /// mestKm, mestDm and mestNm are independent flags and are not derived from the omskyting
    /// totals.
    /// </summary>
    [DataMember]
    public bool mestKm { get; set; }
    [DataMember]
    public bool mestDm { get; set; }
    [DataMember]
    public bool mestNm { get; set; }

    #region mlXy - For export til managed league
    /// <summary>
    /// There is one mlXy string per part, plus target, cal and mlIsMl. The strings default to null
    /// and mlIsMl defaults to false.
    /// </summary>
    [DataMember]
    public string mlXyDelOvelse1 { get; set; }

    [DataMember]
    public string mlXyDelOvelse2 { get; set; }

    [DataMember]
    public string mlXyDelOvelse3 { get; set; }

    [DataMember]
    public string mlXyDelOvelse4 { get; set; }

    [DataMember]
    public string mlXyDelOvelse5 { get; set; }

    [DataMember]
    public string mlXyDelOvelse6 { get; set; }

    [DataMember]
    public string mlXyDelOvelse7 { get; set; }

    [DataMember]
    public string mlXyDelOvelse8 { get; set; }
    [DataMember]
    public string mlTarget { get; set; }
    [DataMember]
    public string mlCal { get; set; }
    [DataMember]
    public bool mlIsMl { get; set; }

    #endregion mlXy


    [DataMember]
    public string kommentar { get; set; }
    /// <summary>
    /// oppdatert is a non-nullable DateTime, so a row that was never stamped reads
    /// DateTime.MinValue rather than null. oppdatertAv is not set along with it automatically.
    /// </summary>
    [DataMember]
    public DateTime oppdatert { get; set; }
    [DataMember]
    public string oppdatertAv { get; set; }

    // ReSharper disable InconsistentNaming

    #region Navigerings-egenskapene
    [DataMember]
    public int StevneId { get; set; }
    // Navigerings-egenskapen
    public Stevne Stevne { get; set; }

    /// <summary>
    /// Every key in this region is a non-nullable int, so an unassigned reference reads 0 and is
    /// serialized as 0.
    /// </summary>
    [DataMember]
    public int DeltakerId { get; set; }
    // Navigerings-egenskapen
    public Deltaker Deltaker { get; set; }

    [DataMember]
    public int OvelseDefId { get; set; } // ref. trenger ikke å være null
    // Navigerings-egenskapen
    public OvelseDef OvelseDef { get; set; }

    [DataMember]
    public int KlubbId { get; set; }
    // Navigerings-egenskapen
    public Klubb Klubb { get; set; }
    [DataMember]
    public int KlasseId { get; set; }
    // Navigerings-egenskapen
    public Klasse Klasse { get; set; }
    /// <summary>
    /// MklasseId1 and MklasseId2 are independent. Nothing stops both from holding the same id, or
    /// one from being 0 while the other is set.
    /// </summary>
    [DataMember]
    public int MklasseId1 { get; set; }
    // Navigerings-egenskapen
    public Mklasse Mklasse1 { get; set; }

    [DataMember]
    public int MklasseId2 { get; set; }
    // Navigerings-egenskapen
    public Mklasse Mklasse2 { get; set; }

    #endregion Navigerings-egenskapene
    // ReSharper restore InconsistentNaming

  }
}
