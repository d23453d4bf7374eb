/*
 * Holds one participant's personal data, contact data and external ids as a data contract, tied to
 * one Klubb through KlubbId and to result and class-registration lists. Only properties marked
 * DataMember are serialized. The Klubb object and both lists therefore stay out of the contract,
 * while KlubbId goes in.
 */
using System;
using System.Collections.Generic;

using System.Runtime.Serialization;
namespace SyneTro
{
    [DataContract]
    public class Deltaker
    {
        [DataMember]
        public int Id { set; get; }
        [DataMember]
        public string medlemsnr { set; get; }
        [DataMember]
        public string fnavn { set; get; }
        [DataMember]
        public string enavn { set; get; }
        [DataMember]
        public string addresse { set; get; }
        [DataMember]
        public string postkode { set; get; }
        [DataMember]
        public string sted { set; get; }
        [DataMember]
        public string land { set; get; }
        [DataMember]
        public string epost { set; get; }
        [DataMember]
        public string telefon { set; get; }
        [DataMember]
        public string foedselsaar { set; get; }
        [DataMember]
        public string gender { set; get; }
        [DataMember]
        public string oppdatert { set; get; }
        [DataMember]
        public bool utenlStatsb { set; get; }
        [DataMember]
        public int nifId { set; get; }
        [DataMember]
        public string sa2Id { set; get; }
        [DataMember]
        public string pelnetiaId { set; get; }
        [DataMember]
        public string inrxId { set; get; }
        /// <summary>
        /// KlubbId and the Klubb object describe the same club, but only the id crosses the
        /// contract. Code reading a deserialized instance must look the club up by id.
        /// </summary>
        [DataMember]
        public int KlubbId { get; set; }
        public Klubb Klubb { get; set; }
        public List<Resultat> Resultater { get; set; }
        public List<KlasseReg> KlasseRegister { get; set; }

        /// <summary>
        /// Every string property except inrxId starts as String.Empty, so callers can concatenate
        /// or compare without null checks. inrxId stays null until it is set.
        /// </summary>
        public Deltaker()
        {
            medlemsnr = String.Empty;
            fnavn = String.Empty;
            enavn = String.Empty;
            addresse = String.Empty;
            postkode = String.Empty;
            sted = String.Empty;
            land = String.Empty;
            epost = String.Empty;
            telefon = String.Empty;
            foedselsaar = String.Empty;
            gender = String.Empty;
            oppdatert = String.Empty;
            nifId = 0;
            utenlStatsb = false;
            sa2Id = String.Empty;
            pelnetiaId = String.Empty;
        }
    }
}
