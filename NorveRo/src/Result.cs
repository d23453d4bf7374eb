/*
 * Serializable containers for a finished result list, nested three levels deep: main exercise,
 * exercise list and class, with ranked rows at the bottom. The constructors copy each argument
 * into the property of the same name and check nothing, so a null list stays null and a passed
 * list is stored by reference, not copied.
 */
using System;
using System.Collections.Generic;
using SyneTro;

namespace NorveRo.Result
{
    /// <summary>
    /// One main exercise of a result list with its exercise lists, as CalcResult.getResult builds it.
    /// </summary>
    [Serializable]
    public class ResHovedOvelse
    {
        public List<ResOvelseDef> ovelseResultat { get; set; }
        public string navn { get; set; }
        public PremieringStevne premieConf { get; set; }
        public bool premiering { get; set; }
        public int rangeringId { get; set; }
        public int resultatCount { get; set; }

        /// <summary>
        /// premiering and premieConf are stored independently; nothing here ties the flag to
        /// whether a configuration is given.
        /// </summary>
        public ResHovedOvelse(List<ResOvelseDef> ovelseResultat, string navn, PremieringStevne premieConf, bool premiering, int rangeringId, int resultatCount)
        {
            this.ovelseResultat = ovelseResultat;
            this.navn = navn;
            this.premieConf = premieConf;
            this.premiering = premiering;
            this.rangeringId = rangeringId;
            this.resultatCount = resultatCount;
        }
    }

    /// <summary>
    /// One exercise list (open, KM, DM, NM or team) with its class lists. lagDeltakere is set for team lists only.
    /// </summary>
    [Serializable]
    public class ResOvelseDef
    {
        public List<ResKlasse> klasseResultat { get; set; }
        public string navn { get; set; }
        public bool nm { get; set; }
        public bool km { get; set; }
        public bool dm { get; set; }
        public bool lag { get; set; }
        public int ovelseDefId { get; set; }
        public bool mesterskap { get; set; }
        /// <summary>
        /// Both the exercise list and each ResKlasse carry a finale flag, and their constructors
        /// set the two separately.
        /// </summary>
        public bool finale { get; set; }
        public bool klasseforing { get; set; }
        public int delsumCount { get; set; }
        public string sa2Id { get; set; }
        public List<ResultatViewLag> lagDeltakere { get; set; }

        /// <summary>
        /// Thirteen positional arguments, with runs of adjacent bools (nm, km, dm, lag, then
        /// mesterskap, finale, klasseforing); a swapped pair still compiles, so callers must keep
        /// this exact order.
        /// </summary>
        public ResOvelseDef(List<ResKlasse> klasseResultat, string navn, bool nm, bool km, bool dm, bool lag, int ovelseDefId, bool mesterskap,
            bool finale, bool klasseforing, int delsumCount, string sa2Id, List<ResultatViewLag> lagDeltakere)
        {
            this.klasseResultat = klasseResultat;
            this.navn = navn;
            this.nm = nm;
            this.km = km;
            this.dm = dm;
            this.lag = lag;
            this.ovelseDefId = ovelseDefId;
            this.mesterskap = mesterskap;
            this.finale = finale;
            this.klasseforing = klasseforing;
            this.delsumCount = delsumCount;
            this.sa2Id = sa2Id;
            this.lagDeltakere = lagDeltakere;
        }
    }

    /// <summary>
    /// The ranked rows of one class.
    /// </summary>
    [Serializable]
    public class ResKlasse
    {
        /// <summary>
        /// Rows keep the order the caller passed; this class does no sorting or ranking of its own.
        /// </summary>
        public List<ResultatViewRang> resultat { get; set; }
        public string navn { get; set; }
        public bool omskyting { get; set; }
        public bool finale { get; set; }
        public bool premiering { get; set; }
        public bool rangering { get; set; }
        public string sa2Id { get; set; }

        /// <summary>
        /// Four bools follow navn in the order omskyting, finale, premiering, rangering; since they
        /// share a type, a swap is not caught at compile time.
        /// </summary>
        public ResKlasse(List<ResultatViewRang> resultat, string navn, bool omskyting, bool finale, bool premiering, bool rangering, string sa2Id)
        {
            this.resultat = resultat;
            this.navn = navn;
            this.omskyting = omskyting;
            this.finale = finale;
            this.premiering = premiering;
            this.rangering = rangering;
            this.sa2Id = sa2Id;
        }
    }
}
