/*
 * Describes an Mklasse as a data contract with sort orders, flags such as omskyting, finale and
 * plToMedal, external ids and lid, plus links to results and Lag entries. Lag points back through
 * MklasseId.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;
namespace SyneTro
{
    [DataContract]
    public class Mklasse
    {
        [DataMember]
        public int Id { set; get; }
        [DataMember]
        public string navn { set; get; }
        [DataMember]
        public int sort { set; get; }
        [DataMember]
        public int guiSort { set; get; }
        [DataMember]
        public bool beskyttet { set; get; }
        [DataMember]
        public bool premiering { set; get; }
        [DataMember]
        public int nifId { set; get; }
        [DataMember]
        public bool omskyting { set; get; }
        [DataMember]
        public bool medaljeJr { set; get; }
        [DataMember]
        public bool finale { set; get; }
        [DataMember]
        public bool plToMedal { set; get; }
        [DataMember]
        public string sa2Id { set; get; }
        [DataMember]
        public int lid { set; get; }
        [DataMember]
        public string inrxId { set; get; }

        /// <summary>
        /// Results are kept in two separate lists. Neither they nor Lags are DataMember, so none of
        /// the three travel with the contract.
        /// </summary>
        public List<Resultat> Resultater1 { set; get; }
        public List<Resultat> Resultater2 { set; get; }
        public List<Lag> Lags { set; get; }
    }
}
