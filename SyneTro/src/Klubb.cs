/*
 * Models a club and two flat views of club data. Klubb is a data contract tied to one Krets by
 * KretsId and to lists of participants, meets and results; only the scalar fields and KretsId are
 * serialized. KlubbPerStevneView carries club contact data with the krets name and id as plain
 * values. KlubbViewNif is a serializable row of club ids, krets ids and contact fields, built
 * through two constructors.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
namespace SyneTro
{
    [DataContract]
    [Serializable]
    public class Klubb
    {
        [DataMember]
        public int Id { set; get; }
        [DataMember]
        public string navn { set; get; }
        [DataMember]
        public string adresse { set; get; }
        [DataMember]
        public string postnr { set; get; }
        [DataMember]
        public string sted { set; get; }
        [DataMember]
        public string kortnavn { set; get; }
        [DataMember]
        public string epost { set; get; }
        [DataMember]
        public string hjemmeside { set; get; }
        [DataMember]
        public string telefon { set; get; }
        [DataMember]
        public string land { set; get; }
        [DataMember]
        public string kontonr { set; get; }
        [DataMember]
        public string kontakt { set; get; }
        [DataMember]
        public string oppdatert { set; get; }
        [DataMember]
        public string idnr { set; get; }
        [DataMember]
        public string pelnetiaId { set; get; }
        [DataMember]
        public int nifId { set; get; }
        [DataMember]
        public string sa2Id { set; get; }
        [DataMember]
        public string inrxId { set; get; }

        /// <summary>
        /// None of these three lists is DataMember, and neither is the Krets object. A deserialized
        /// Klubb has them null and keeps only KretsId for its krets.
        /// </summary>
        public List<Deltaker> Deltakere { set; get; }
        public List<Stevne> Stevner { set; get; }
        public List<Resultat> Resultater { set; get; }

        [DataMember]
        public int KretsId { set; get; } //Fra parent har Include kode for FK. 
        public Krets Krets { get; set; }

        /// <summary>
        /// Sets the string fields to String.Empty except land and inrxId, which stay null. nifId is
        /// set to 0, the same as its default.
        /// </summary>
        public Klubb()
        {
            this.navn = String.Empty;
            this.adresse = String.Empty;
            this.postnr = String.Empty;
            this.sted = String.Empty;
            this.kortnavn = String.Empty;
            this.epost = String.Empty;
            this.hjemmeside = String.Empty;
            this.telefon = String.Empty;
            this.kontonr = String.Empty;
            this.kontakt = String.Empty;
            this.oppdatert = String.Empty;
            this.idnr = String.Empty;
            this.nifId = 0;
            this.sa2Id = String.Empty;
            this.pelnetiaId = String.Empty;
        }
    }

    /// <summary>
    /// Holds only values, including kretsNavn in place of a Krets object, so the club rows can be
    /// sent without loading any Krets.
    /// </summary>
    [DataContract]
    public class KlubbPerStevneView
    {
        [DataMember]
        public int Id { get; set; }
        [DataMember]
        public string navn { get; set; }
        [DataMember]
        public string adresse { get; set; }
        [DataMember]
        public string postnr { get; set; }
        [DataMember]
        public string sted { get; set; }
        [DataMember]
        public string epost { get; set; }
        [DataMember]
        public string telefon { get; set; }
        [DataMember]
        public string kretsNavn { get; set; }
        [DataMember]
        public int kretsId { get; set; }
        [DataMember]
        public string kontonr { get; set; }
    }

    /// <summary>
    /// Like DeltakerViewNif, this row is marked Serializable only, and its parameterless
    /// constructor leaves every string null.
    /// </summary>
    [Serializable]
    public class KlubbViewNif
    {
        public KlubbViewNif() { }

        /// <summary>
        /// Takes names and ids only and sets the eleven contact strings to String.Empty. This
        /// includes land, which the Klubb constructor leaves null.
        /// </summary>
        public KlubbViewNif(string navn, int nifId, string sa2Id, string pelnetiaId, int nifKretsId, string sa2KretsId, string inrxId)
        {
            this.navn = navn;
            this.nifId = nifId;
            this.sa2Id = sa2Id;
            this.pelnetiaId = pelnetiaId;
            this.nifKretsId = nifKretsId;
            this.sa2KretsId = sa2KretsId;
            this.inrxId = inrxId;
            this.adresse = String.Empty;
            this.postnr = String.Empty;
            this.sted = String.Empty;
            this.kortnavn = String.Empty;
            this.epost = String.Empty;
            this.hjemmeside = String.Empty;
            this.telefon = String.Empty;
            this.land = String.Empty;
            this.kontonr = String.Empty;
            this.kontakt = String.Empty;
            this.oppdatert = String.Empty;
        }

        /// <summary>
        /// Takes every field. inrxId is the last parameter in both constructors, but here the
        /// eleven contact strings come before it, so argument lists from one overload do not fit
        /// the other.
        /// </summary>
        public KlubbViewNif(string navn, int nifId, string sa2Id, string pelnetiaId, int nifKretsId, string sa2KretsId, string adresse, string postnr, string sted, string kortnavn, string epost, string hjemmeside, string telefon, string land, string kontonr, string kontakt, string oppdatert, string inrxId)
        {
            this.navn = navn;
            this.nifId = nifId;
            this.sa2Id = sa2Id;
            this.pelnetiaId = pelnetiaId;
            this.nifKretsId = nifKretsId;
            this.sa2KretsId = sa2KretsId;
            this.adresse = adresse;
            this.postnr = postnr;
            this.sted = sted;
            this.kortnavn = kortnavn;
            this.epost = epost;
            this.hjemmeside = hjemmeside;
            this.telefon = telefon;
            this.land = land;
            this.kontonr = kontonr;
            this.kontakt = kontakt;
            this.oppdatert = oppdatert;
            this.inrxId = inrxId;
        }

        public string navn { set; get; }
        /// <summary>
        /// nifId and nifKretsId are ints while the sa2 and pelnetia ids are strings, the same split
        /// as in Klubb and Krets.
        /// </summary>
        public int nifId { set; get; }
        public string sa2Id { set; get; }
        public string pelnetiaId { set; get; }
        public int nifKretsId { set; get; }
        public string sa2KretsId { set; get; }

        public string adresse { set; get; }
        public string postnr { set; get; }
        public string sted { set; get; }
        public string kortnavn { set; get; }
        public string epost { set; get; }
        public string hjemmeside { set; get; }
        public string telefon { set; get; }
        public string land { set; get; }
        public string kontonr { set; get; }
        public string kontakt { set; get; }
        public string oppdatert { set; get; }
        public string inrxId { get; set; }
    }
}
