/*
 * Describes a class as a data contract with sort orders, flags, external ids and lid, plus links
 * to the results and class registrations that use it.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;
namespace SyneTro
{
    [DataContract]
    public class Klasse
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
        public bool rangering { set; get; }
        [DataMember]
        public bool premiering { set; get; }
        [DataMember]
        public int nifId { set; get; }
        [DataMember]
        public string sa2Id { set; get; }
        [DataMember]
        public int lid { set; get; }
        [DataMember]
        public string inrxId { set; get; }

        /// <summary>
        /// These two lists are not DataMember, so they are never part of the serialized contract
        /// and must be filled from elsewhere.
        /// </summary>
        public List<Resultat> Resultater { set; get; }
        public List<KlasseReg> KlasseRegister { set; get; }

    }
}
