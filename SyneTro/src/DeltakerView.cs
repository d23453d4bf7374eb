/*
 * Flat, serializable views of participant data. One is a club-and-name row, one carries the
 * participant's ids, club and krets ids and contact fields, and one holds three string ids for a
 * class registration. They hold values only and have no links to Deltaker, Klubb or Krets objects,
 * so each view can travel on its own.
 */
using System;

namespace SyneTro
{
    [Serializable]
    public class DeltakerViewKlubb
    {
        /// <summary>
        /// The club name and participant names are flattened into strings, so this row needs no
        /// loaded Klubb to be shown.
        /// </summary>
        public string klubbNavn { get; set; }
        public string fnavn { get; set; }
        public string enavn { get; set; }
        public int Id { get; set; }
    }

    [Serializable]
    public class DeltakerViewNif
    {
        /// <summary>
        /// Leaves every string property null and every int 0, unlike the other two constructors.
        /// </summary>
        public DeltakerViewNif() { }

        /// <summary>
        /// Takes the ids and core person data only and sets the seven address and contact strings
        /// to String.Empty. A row built from an id-only source therefore still has no null contact
        /// fields.
        /// </summary>
        public DeltakerViewNif(string fnavn, string enavn, int nifId, string sa2Id, string pelnetiaId, string foedselsaar, string gender, int nifKlubbId, string sa2KlubbId, string pelnetiaKlubbId, int nifKretsId, string sa2KretsId, bool utenlStatsb, string inrxId)
        {
            this.fnavn = fnavn;
            this.enavn = enavn;
            this.nifId = nifId;
            this.sa2Id = sa2Id;
            this.pelnetiaId = pelnetiaId;
            this.foedselsaar = foedselsaar;
            this.gender = gender;
            this.nifKlubbId = nifKlubbId;
            this.sa2KlubbId = sa2KlubbId;
            this.pelnetiaKlubbId = pelnetiaKlubbId;
            this.nifKretsId = nifKretsId;
            this.sa2KretsId = sa2KretsId;
            this.utenlStatsb = utenlStatsb;
            this.inrxId = inrxId;
            this.addresse = String.Empty;
            this.postkode = String.Empty;
            this.sted = String.Empty;
            this.land = String.Empty;
            this.epost = String.Empty;
            this.telefon = String.Empty;
            this.oppdatert = String.Empty;
        }

        /// <summary>
        /// Takes every field. Unlike the short constructor, the seven contact strings come between
        /// sa2KretsId and utenlStatsb, so positional argument lists must not be copied between the
        /// two overloads.
        /// </summary>
        public DeltakerViewNif(string fnavn, string enavn, int nifId, string sa2Id, string pelnetiaId, string foedselsaar, string gender, int nifKlubbId, string sa2KlubbId, string pelnetiaKlubbId, int nifKretsId, string sa2KretsId, string addresse, string postkode, string sted, string land, string epost, string telefon, string oppdatert, bool utenlStatsb, string inrxId)
        {
            this.fnavn = fnavn;
            this.enavn = enavn;
            this.nifId = nifId;
            this.sa2Id = sa2Id;
            this.pelnetiaId = pelnetiaId;
            this.foedselsaar = foedselsaar;
            this.gender = gender;
            this.nifKlubbId = nifKlubbId;
            this.sa2KlubbId = sa2KlubbId;
            this.pelnetiaKlubbId = pelnetiaKlubbId;
            this.nifKretsId = nifKretsId;
            this.sa2KretsId = sa2KretsId;
            this.utenlStatsb = utenlStatsb;
            this.inrxId = inrxId;
            this.addresse = addresse;
            this.postkode = postkode;
            this.sted = sted;
            this.land = land;
            this.epost = epost;
            this.telefon = telefon;
            this.oppdatert = oppdatert;
        }

        public string fnavn { set; get; }
        public string enavn { set; get; }
        public int nifId { set; get; }
        public string sa2Id { set; get; }
        public string pelnetiaId { set; get; }
        public string foedselsaar { set; get; }
        public string gender { set; get; }

        /// <summary>
        /// nifKlubbId is numeric while sa2KlubbId and pelnetiaKlubbId are strings, the same pattern as
        /// the participant's own ids.
        /// </summary>
        public int nifKlubbId { set; get; }
        public string sa2KlubbId { set; get; }

        public string pelnetiaKlubbId { set; get; }

        /// <summary>
        /// The krets has only nifKretsId and sa2KretsId, with no pelnetia counterpart as there is
        /// for the club and the participant.
        /// </summary>
        public int nifKretsId { set; get; }
        public string sa2KretsId { set; get; }

        public bool utenlStatsb { set; get; }
        public string inrxId { set; get; }

        public string addresse { set; get; }
        public string postkode { set; get; }
        public string sted { set; get; }
        public string land { set; get; }
        public string epost { set; get; }
        public string telefon { set; get; }
        public string oppdatert { set; get; }
    }

    [Serializable]
    public class KlasseRegUpdateSa2View
    {
        /// <summary>
        /// All three ids are strings, matching the string-typed sa2Id fields elsewhere rather than
        /// the int Id properties.
        /// </summary>
        public string personId { get; set; }
        public string disciplineId { get; set; }
        public string classId { get; set; }
    }
}
