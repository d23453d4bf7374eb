/*
 * Models a krets as a data contract tied upward to one Distrikt through DistriktId and downward to
 * a list of Klubb. Only the scalar fields and DistriktId are serialized, so Distrikt and Klubber
 * are absent after a round trip.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
namespace SyneTro
{
    [Serializable]
    [DataContract]
    public class Krets
    {
        [DataMemberAttribute]
        public int Id { set; get; }
        [DataMemberAttribute]
        public string navn { set; get; }
        [DataMemberAttribute]
        public string adresse { set; get; }
        [DataMemberAttribute]
        public string postnr { set; get; }
        [DataMemberAttribute]
        public string sted { set; get; }
        [DataMemberAttribute]
        public string epost { set; get; }
        [DataMemberAttribute]
        public string telefon { set; get; }
        [DataMemberAttribute]
        public string kontakt { set; get; }
        [DataMemberAttribute]
        public string oppdatert { set; get; }
        /// <summary>
        /// lid is a string here, while HovedOvelse, Klasse and Mklasse hold lid as an int.
        /// </summary>
        [DataMemberAttribute]
        public string lid { set; get; }
        [DataMemberAttribute]
        public string pelnetiaId { set; get; }
        [DataMemberAttribute]
        public int nifId { set; get; }
        [DataMemberAttribute]
        public string sa2Id { set; get; }

        [DataMemberAttribute]
        public int DistriktId { set; get; } //Fra parent har Include kode for FK. 
        public Distrikt Distrikt { get; set; }
        public List<Klubb> Klubber { get; set; }

        /// <summary>
        /// Every string property starts as String.Empty, so no string field is null on a newly
        /// built Krets. Setting nifId to 0 matches its default.
        /// </summary>
        public Krets()
        {
            this.navn = String.Empty;
            this.adresse = String.Empty;
            this.postnr = String.Empty;
            this.sted = String.Empty;
            this.epost = String.Empty;
            this.telefon = String.Empty;
            this.kontakt = String.Empty;
            this.oppdatert = String.Empty;
            this.pelnetiaId = String.Empty;
            this.lid = String.Empty;
            this.nifId = 0;
            this.sa2Id = String.Empty;
        }
    }
}
