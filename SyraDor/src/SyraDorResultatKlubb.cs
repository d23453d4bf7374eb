/*
 * Reads Resultat rows for one stevne from the Ctx database context and shapes them into view rows.
 * These are start lists with contact details for a lag or an incomplete flag, clubs with entries
 * in a mest category and one club's entries there, plus ids of complete rows. Each method opens
 * its own Ctx, filters and projects with LINQ, and sorts in memory after ToList. The start-list
 * methods fill startLagNr with one StartLag lookup per row, because the projection carries only
 * startLagId. Failures go to sendErrorMsg and come back as null or an empty list, depending on the
 * method.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.ServiceModel;
using System.Data;
using System.Data.SqlClient;
using System.Data.SqlTypes;
using WelveVio;
using SyneTro;
using Util;

namespace SyraDor
{
    public partial class SyraDor : iSyraDor
    {
        /// <summary>
        /// Takes a row when the given lag is either of its two lag slots, lagId1 or lagId2, so one
        /// row can appear in the list of two lags.
        /// </summary>
        public List<ResultatViewStartLag> getResultatViewByStevneLag(int stevneId, int lagId)
        {
            try
            {
                using (Ctx db = new Ctx())
                {
                    // The projection runs as one query. The navigation values, such as Deltaker,
                    // OvelseDef, Klasse and Klubb, are read through the related rows rather than
                    // loaded as whole entities.
                    var ret = db.Resultat.Where(p => p.StevneId == stevneId && (p.lagId1==lagId || p.lagId2==lagId)).Select(p => new ResultatViewStartLag
                    {
                        Id = p.Id,
                        standplass = p.standplass, 
                        fnavn = p.Deltaker.fnavn, 
                        enavn = p.Deltaker.enavn, 
                        ovelseNavn = p.OvelseDef.navn, 
                        klasseNavn = p.Klasse.navn,
                        mKlasseNavn1 = p.Mklasse1.navn,
                        mKlasseNavn2 = p.Mklasse2.navn,
                        godkjVpn = p.godkjVpn,
                        betstartkont = p.betstartkont, 
                        lagId1 = p.lagId1,
                        lagId2 =p.lagId2,
                        lag1 = p.lag1active, 
                        lag2 = p.lag2active,
                        klubbShortNavn = p.Klubb.kortnavn, 
                        startLagId = p.startLagId, 
                        klubbId = p.KlubbId, 
                        adresse = p.Deltaker.addresse,
                        postkode = p.Deltaker.postkode,
                        sted = p.Deltaker.sted,
                        epost = p.Deltaker.epost,
                        telefon = p.Deltaker.telefon
                    }).ToList();
                    foreach (var row in ret)
                    {
                        // A row whose startLagId matches no StartLag row keeps startLagNr 0. Each
                        // row costs one extra database query.
                        row.startLagNr = db.StartLag.Where(p1 => p1.Id==row.startLagId).Select(p1 => p1.nr).FirstOrDefault();
                    }
                    // Sorting waits until startLagNr is filled, since the query does not know it.
                    // Rows left at 0 come before rows with any positive nr, and standplass orders
                    // rows within the same nr.
                    return ret.OrderBy(v => v.startLagNr).ThenBy(w => w.standplass).ToList();
                }
            }
            catch (Exception e0)
            {
                sendErrorMsg("SyraDor.SyraDor:getResultatViewByStevneLag: " + e0.ToString());
                // Gives null on failure, not an empty list, so callers must check before
                // iterating.
                return null;
            }
        }

        /// <summary>
        /// mest picks the category. 0 uses Mklasse1, lag1active false and mestKm. 1 uses Mklasse2,
        /// lag2active false and mestDm. 2 uses Mklasse1, lag1active false and mestNm. Any other
        /// value leaves ret empty.
        /// </summary>
        public List<ResultatViewIdName> getResultatViewKlubbByStevneOvelsedefMest(int stevneId, int ovelseDefId, int mest)
        {
            try
            {
                using (Ctx db = new Ctx())
                {
                    List<ResultatViewIdName> ret = new List<ResultatViewIdName>();
                    if (mest==0) 
                    {
                        // Distinct works on the projected (Id, navn) pair, so a club with several
                        // matching entries appears once.
                        ret = db.Resultat.Where(p => p.StevneId==stevneId && p.OvelseDefId==ovelseDefId && !p.Mklasse1.navn.Equals(Globals.KlasseNone) && p.lag1active==false && p.mestKm==true).Select(p => new ResultatViewIdName { Id = p.KlubbId, navn = p.Klubb.navn}).Distinct().ToList();
                    }
                    else if (mest==1) 
                    {
                        ret = db.Resultat.Where(p => p.StevneId==stevneId && p.OvelseDefId==ovelseDefId && !p.Mklasse2.navn.Equals(Globals.KlasseNone) && p.lag2active==false && p.mestDm==true).Select(p => new ResultatViewIdName { Id = p.KlubbId, navn = p.Klubb.navn}).Distinct().ToList();
                    }
                    else if (mest==2) 
                    {
                        ret = db.Resultat.Where(p => p.StevneId==stevneId && p.OvelseDefId==ovelseDefId && !p.Mklasse1.navn.Equals(Globals.KlasseNone) && p.lag1active==false && p.mestNm==true).Select(p => new ResultatViewIdName { Id = p.KlubbId, navn = p.Klubb.navn}).Distinct().ToList();
                    }
                    // Orders clubs by full name, not kortnavn.
                    return ret.OrderBy(v => v.navn).ToList();
                }
            }
            catch (Exception e0)
            {
                sendErrorMsg("SyraDor.SyraDor:getResultatViewKlubbByStevneOvelsedefMest: " + e0.ToString());
                // An empty list here looks the same to a caller as a category with no matching
                // clubs.
                return new List<ResultatViewIdName>();
            }
        }

        /// <summary>
        /// Uses the same filters as the club list for each mest value, narrowed to one KlubbId. Id
        /// is the Resultat Id, not the club's. For enavn "A", fnavn "B" and class name "C", navn is
        /// "A, B (C)".
        /// </summary>
        public List<ResultatViewIdName> getResultatByStevneOvelsedefKlubb(int stevneId, int ovelseDefId, int klubbId, int mest)
        {
            try
            {
                using (Ctx db = new Ctx())
                {
                    List<ResultatViewIdName> ret = new List<ResultatViewIdName>();
                    if (mest==0) 
                    {
                        ret = db.Resultat.Where(p => p.StevneId==stevneId && p.OvelseDefId==ovelseDefId && !p.Mklasse1.navn.Equals(Globals.KlasseNone) && p.lag1active==false && p.mestKm==true && p.KlubbId==klubbId).Select(p => new ResultatViewIdName { Id = p.Id, navn = p.Deltaker.enavn + ", " + p.Deltaker.fnavn + " (" + p.Mklasse1.navn + ")"}).ToList();
                    }
                    else if (mest==1)
                    {
                        // For mest 1 the label shows the Mklasse2 name, matching the class that
                        // the filter checks. The other two cases show Mklasse1.
                        ret = db.Resultat.Where(p => p.StevneId==stevneId && p.OvelseDefId==ovelseDefId && !p.Mklasse2.navn.Equals(Globals.KlasseNone) && p.lag2active==false && p.mestDm==true && p.KlubbId==klubbId).Select(p => new ResultatViewIdName { Id = p.Id, navn = p.Deltaker.enavn + ", " + p.Deltaker.fnavn + " (" + p.Mklasse2.navn + ")"}).ToList();
                    }
                    else if (mest==2)
                    { 
                        ret = db.Resultat.Where(p => p.StevneId==stevneId && p.OvelseDefId==ovelseDefId && !p.Mklasse1.navn.Equals(Globals.KlasseNone) && p.lag1active==false && p.mestNm==true && p.KlubbId==klubbId).Select(p => new ResultatViewIdName { Id = p.Id, navn = p.Deltaker.enavn + ", " + p.Deltaker.fnavn + " (" + p.Mklasse1.navn + ")"}).ToList();
                    }
                    // Sorting the composed label orders entries by enavn first, then fnavn.
                    return ret.OrderBy(v => v.navn).ToList();
                }
            }
            catch (Exception e0)
            {
                sendErrorMsg("SyraDor.SyraDor:getResultatByStevneOvelsedefKlubb: " + e0.ToString());
                return new List<ResultatViewIdName>();
            }
        }
        
        /// <summary>
        /// Returns only ids of rows whose statcomplete is true. It gives null on failure.
        /// </summary>
        public List<int> getResultatIdListByStevneComplete(int stevneId)
        {
            try
            {
                using (Ctx db = new Ctx())
                {
                    return db.Resultat.Where(p => p.StevneId == stevneId && p.statcomplete == true).Select(p => p.Id).ToList();
                }
            }
            catch (Exception e0)
            {
                sendErrorMsg("SyraDor.SyraDor:getResultatIdListByStevneComplete: " + e0.ToString());
                return null;
            }
        }
        /// <summary>
        /// incomplete is compared to statincomplete for equality, so false returns the rows whose
        /// flag is false, not all rows. Club short names go into klubbNavn here, where the lag
        /// variant fills klubbShortNavn.
        /// </summary>
        public List<ResultatViewStartLag> getResultatViewByStevneIncomplete(int stevneId, bool sortFname, bool incomplete)
        {
            try
            {
                List<ResultatViewStartLag> rows = new List<ResultatViewStartLag>();
                using (Ctx db = new Ctx())
                {
                    // The first context is disposed before the lookups run, so rows holds plain
                    // projected objects with no tie to it.
                    rows = db.Resultat.Where(p => p.StevneId == stevneId && p.statincomplete == incomplete).Select(p => new ResultatViewStartLag
                    { 
                        Id = p.Id,
                        standplass = p.standplass, 
                        fnavn = p.Deltaker.fnavn, 
                        enavn = p.Deltaker.enavn, 
                        ovelseNavn = p.OvelseDef.navn, 
                        klasseNavn = p.Klasse.navn,
                        mKlasseNavn1 = p.Mklasse1.navn,
                        mKlasseNavn2 = p.Mklasse2.navn,
                        godkjVpn = p.godkjVpn,
                        betstartkont = p.betstartkont, 
                        startLagId = p.startLagId, 
                        klubbNavn = p.Klubb.kortnavn, 
                        lag1 = p.lag1active, 
                        lag2 = p.lag2active,
                        lagId1 = p.lagId1, 
                        lagId2 = p.lagId2,
                        adresse = p.Deltaker.addresse,
                        postkode = p.Deltaker.postkode,
                        sted = p.Deltaker.sted,
                        epost = p.Deltaker.epost,
                        telefon = p.Deltaker.telefon
                    }).ToList();
                }
                // A second context serves only the per-row StartLag lookups that fill startLagNr.
                using (Ctx db = new Ctx())
                {
                    foreach (var row in rows)
                    {
                        // A row whose startLagId has no StartLag row keeps startLagNr 0. This
                        // runs one query per row.
                        row.startLagNr = db.StartLag.Where(p => p.Id == row.startLagId).Select(p => p.nr).FirstOrDefault();
                    }
                    // sortFname orders by fnavn then enavn, and otherwise by enavn then fnavn,
                    // both with the strCompareNo comparer. startLagNr breaks the remaining ties.
                    if (sortFname)
                        return rows.OrderBy(p => p.fnavn, strCompareNo).ThenBy(p => p.enavn, strCompareNo).ThenBy(s => s.startLagNr).ToList();
                    else
                        return rows.OrderBy(p => p.enavn, strCompareNo).ThenBy(p => p.fnavn, strCompareNo).ThenBy(s => s.startLagNr).ToList();
                }
            }
            catch (Exception e0)
            {
                sendErrorMsg("SyraDor.SyraDor:getResultatViewByStevneIncomplete: " + e0.ToString());
                // Gives null on failure, like the lag start list.
                return null;
            }
        }
    }
}
