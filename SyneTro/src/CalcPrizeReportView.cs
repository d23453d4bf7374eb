/*
 * Data contract bundling ResultatViewRang results, HovedOvelse and OvelseDef definitions,
 * PremieringStevne settings and KlubbPerStevneView entries, together with the arrKlubbNavn string.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace SyneTro
{
    [DataContract]
    public class CalcPrizeReportView
    {
        [DataMember]
        public List<ResultatViewRang> resultatAll { get; set; }
        [DataMember]
        public List<HovedOvelse> hovedOvelser { get; set; }
        [DataMember]
        public List<OvelseDef> ovelseDef { get; set; }
        [DataMember]
        public List<PremieringStevne> premieConf { get; set; }
        [DataMember]
        public List<KlubbPerStevneView> klubber { get; set; }
        [DataMember]
        public string arrKlubbNavn { get; set; }

        /// <summary>
        /// Every list starts empty and arrKlubbNavn starts as an empty string, so a view that is
        /// built but never filled serializes with empty members rather than null ones.
        /// </summary>
        public CalcPrizeReportView()
        {
            resultatAll = new List<ResultatViewRang>();
            hovedOvelser = new List<HovedOvelse>();
            ovelseDef = new List<OvelseDef>();
            premieConf = new List<PremieringStevne>();
            klubber = new List<KlubbPerStevneView>();
            arrKlubbNavn = string.Empty;
        }
    }
}
