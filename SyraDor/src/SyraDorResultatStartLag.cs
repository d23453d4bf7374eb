/*
 * Reads race results (Resultat rows) from the database as flat view rows for start lists, start
 * cards and the live service. Each public method opens its own Ctx, filters Resultat by start
 * group, event, arrangement or id, and projects the rows in the same query. The start-group views
 * share the resultatViewStartLag projection, and the event-wide lists are ordered by sortByName.
 * Sorting is done in memory after ToList. Any exception is reported through sendErrorMsg and the
 * method returns null, so callers must tell null (a failed read) from an empty list (no matching
 * rows).
 */
using System;
using System.Collections.Generic;
using System.Linq;
using WelveVio;
using SyneTro;

namespace SyraDor
{
    public partial class SyraDor : iSyraDor
    {
        /// <summary>
        /// The ResultatViewStartLag projection shared by the views below: the start group number and
        /// date and the team names are looked up in the same query.
        /// </summary>
        private IQueryable<ResultatViewStartLag> resultatViewStartLag(Ctx db, IQueryable<Resultat> q)
        {
            // Nothing runs here: the caller appends this projection to its own filter and must
            // materialize it while db is still open. Team names and start-group number and date
            // are fetched by separate subqueries matched on id, each ending in FirstOrDefault. The
            // start group is therefore looked up twice with the same condition, once for nr and
            // once for dato.
            return q.Select(p => new ResultatViewStartLag
            {
                Id = p.Id,
                stevneId = p.StevneId,
                stevneNavn = p.Stevne.navn,
                standplass = p.standplass,
                fnavn = p.Deltaker.fnavn,
                enavn = p.Deltaker.enavn,
                deltakerId = p.DeltakerId,
                klubbShortNavn = p.Klubb.kortnavn,
                klubbNavn = p.Klubb.navn,
                klubbId = p.KlubbId,
                ovelseNavn = p.OvelseDef.navn,
                ovelseDefId = p.OvelseDefId,
                klasseNavn = p.Klasse.navn,
                mKlasseNavn1 = p.Mklasse1.navn,
                mKlasseNavn2 = p.Mklasse2.navn,
                godkjVpn = p.godkjVpn,
                betstartkont = p.betstartkont,
                lagId1 = p.lagId1,
                lagId2 = p.lagId2,
                lag1 = p.lag1active,
                lag2 = p.lag2active,
                lag1navn = db.Lag.Where(l => l.Id == p.lagId1).Select(l => l.navn).FirstOrDefault(),
                lag2navn = db.Lag.Where(l => l.Id == p.lagId2).Select(l => l.navn).FirstOrDefault(),
                startLagId = p.startLagId,
                startLagNr = db.StartLag.Where(s => s.Id == p.startLagId).Select(s => s.nr).FirstOrDefault(),
                startLagDato = db.StartLag.Where(s => s.Id == p.startLagId).Select(s => s.dato).FirstOrDefault(),
                pelnetiaId = p.Deltaker.pelnetiaId,
                adresse = p.Deltaker.addresse,
                postkode = p.Deltaker.postkode,
                sted = p.Deltaker.sted,
                epost = p.Deltaker.epost,
                telefon = p.Deltaker.telefon
            });
        }

        /// <summary>
        /// Orders in memory with strCompareNo on the two name parts, then by start group number.
        /// One shooter entered in several groups therefore appears in group order. Example with
        /// sortFname false: rows (enavn B, fnavn A, nr 2), (enavn A, fnavn Z, nr 1) and (enavn B,
        /// fnavn A, nr 1) come out as A/Z, then B/A nr 1, then B/A nr 2.
        /// </summary>
        private List<ResultatViewStartLag> sortByName(List<ResultatViewStartLag> rows, bool sortFname)
        {
            if (sortFname)
                return rows.OrderBy(p => p.fnavn, strCompareNo).ThenBy(p => p.enavn, strCompareNo).ThenBy(s => s.startLagNr).ToList();
            else
                return rows.OrderBy(p => p.enavn, strCompareNo).ThenBy(p => p.fnavn, strCompareNo).ThenBy(s => s.startLagNr).ToList();
        }

        /// <summary>
        /// Lists one start group ordered by standplass, the firing point. The ordering is applied
        /// after ToList, so it runs in memory rather than in the query.
        /// </summary>
        public List<ResultatViewStartLag> getResultatViewByStartLag(int startLagId)
        {
            try
            {
                using (Ctx db = new Ctx())
                {
                    // ToList runs the query inside the using block, before the context is
                    // disposed. The second ToList only materializes the in-memory ordering.
                    return resultatViewStartLag(db, db.Resultat.Where(p => p.startLagId == startLagId)).ToList().OrderBy(v => v.standplass).ToList();
                }
            }
            catch (Exception e0)
            {
                // The full exception text, prefixed with the method's name, goes to sendErrorMsg.
                // Null then tells the caller the read failed; the same pattern ends every method
                // below.
                sendErrorMsg("SyraDor.SyraDor:getResultatViewByStartLag: " + e0.ToString());
                return null;
            }
        }

        /// <summary>
        /// Same as getResultatViewByStartLag, narrowed to rows whose statincomplete flag equals
        /// incomplete: flagged rows when true, the others when false.
        /// </summary>
        public List<ResultatViewStartLag> getResultatViewByStartLagIncomplete(int startLagId, bool incomplete)
        {
            try
            {
                using (Ctx db = new Ctx())
                {
                    return resultatViewStartLag(db, db.Resultat.Where(p => p.startLagId == startLagId && p.statincomplete == incomplete)).ToList().OrderBy(v => v.standplass).ToList();
                }
            }
            catch (Exception e0)
            {
                sendErrorMsg("SyraDor.SyraDor:getResultatViewByStartLagIncomplete: " + e0.ToString());
                return null;
            }
        }

        /// <summary>
        /// All results of one event (stevne) across all its start groups, ordered by name as
        /// sortFname chooses.
        /// </summary>
        public List<ResultatViewStartLag> getResultatViewByStevne(int stevneId, bool sortFname)
        {
            try
            {
                using (Ctx db = new Ctx())
                {
                    return sortByName(resultatViewStartLag(db, db.Resultat.Where(p => p.StevneId == stevneId)).ToList(), sortFname);
                }
            }
            catch (Exception e0)
            {
                sendErrorMsg("SyraDor.SyraDor:getResultatViewByStevne: " + e0.ToString());
                return null;
            }
        }

        /// <summary>
        /// Results of every event in the arrangement, matched through p.Stevne.ArrangementId. A
        /// shooter entered in several events or groups gets one row per result.
        /// </summary>
        public List<ResultatViewStartLag> getResultatViewByArrangement(int arrId, bool sortFname)
        {
            try
            {
                using (Ctx db = new Ctx())
                {
                    return sortByName(resultatViewStartLag(db, db.Resultat.Where(p => p.Stevne.ArrangementId == arrId)).ToList(), sortFname);
                }
            }
            catch (Exception e0)
            {
                sendErrorMsg("SyraDor.SyraDor:getResultatViewByArrangement: " + e0.ToString());
                return null;
            }
        }

        /// <summary>
        /// The arrangement-wide list narrowed by statincomplete, in the same way as
        /// getResultatViewByStartLagIncomplete.
        /// </summary>
        public List<ResultatViewStartLag> getResultatViewByArrangementIncomplete(int arrId, bool sortFname, bool incomplete)
        {
            try
            {
                using (Ctx db = new Ctx())
                {
                    return sortByName(resultatViewStartLag(db, db.Resultat.Where(p => p.Stevne.ArrangementId == arrId && p.statincomplete == incomplete)).ToList(), sortFname);
                }
            }
            catch (Exception e0)
            {
                sendErrorMsg("SyraDor.SyraDor:getResultatViewByArrangementIncomplete: " + e0.ToString());
                return null;
            }
        }

        public ResultatViewStartLag getResultatViewByResultatId(int resultatId)
        {
            try
            {
                using (Ctx db = new Ctx())
                {
                    // First throws when no result has this id. The catch turns that into an error
                    // message and null, the same outcome as a database failure.
                    return resultatViewStartLag(db, db.Resultat.Where(p => p.Id == resultatId)).First();
                }
            }
            catch (Exception e0)
            {
                sendErrorMsg("SyraDor.SyraDor:getResultatViewByResultatId: " + e0.ToString());
                return null;
            }
        }

        public List<ResultatViewStartKort> getResultatViewStartKortByStartLag(int startLagId)
        {
            try
            {
                using (Ctx db = new Ctx())
                {
                    // Start-card rows for one group: a smaller projection carrying the event
                    // number and the target range skivenrFra to skivenrTil, then ordered by
                    // standplass in memory after ToList.
                    return db.Resultat.Where(p => p.startLagId == startLagId).Select(p => new ResultatViewStartKort
                    {
                        standplass = p.standplass,
                        fnavn = p.Deltaker.fnavn,
                        enavn = p.Deltaker.enavn,
                        klubbShortNavn = p.Klubb.kortnavn,
                        klubbNavn = p.Klubb.navn,
                        ovelseNavn = p.OvelseDef.navn,
                        klasse = p.Klasse.navn,
                        mKlasse1 = p.Mklasse1.navn,
                        mKlasse2 = p.Mklasse2.navn,
                        stevnenr = p.Stevne.stevnenr,
                        skivenrFra = p.skivenrFra,
                        skivenrTil = p.skivenrTil,
                        pelnetiaId = p.Deltaker.pelnetiaId
                    }).ToList().OrderBy(v => v.standplass).ToList();
                }
            }
            catch (Exception e0)
            {
                sendErrorMsg("SyraDor.SyraDor:getResultatViewStartKortByStartLag: " + e0.ToString());
                return null;
            }
        }

        /// <summary>
        /// One row per result in the event for the live service: the exercise layout comes from
        /// OvelseDef and HovedOvelse, the heat id from the result's StartLag.
        /// </summary>
        public List<ResultatViewLive> getResultatViewLive(int arrId)
        {
            try
            {
                using (Ctx db = new Ctx())
                {
                    // Rows are returned in database order. The sort keys of Klasse, Mklasse1 and
                    // Mklasse2 are passed along so the receiver can order them. deltakerNavn is
                    // joined inside the query as first name, a space, then last name. InrXHeatId
                    // comes from a StartLag subquery on startLagId, like startLagNr in the shared
                    // projection.
                    return db.Resultat.Where(p => p.Stevne.ArrangementId == arrId).Select(p => new ResultatViewLive
                    {
                        inrxId = p.Id,
                        instanceId = p.instanceId,
                        inrxStevneId = p.StevneId,
                        inrxStartLagId = p.startLagId,
                        skiveNr = p.standplass,
                        deltakerNavn = p.Deltaker.fnavn + " " + p.Deltaker.enavn,
                        fNavn = p.Deltaker.fnavn,
                        eNavn = p.Deltaker.enavn,
                        klubbNavn = p.Klubb.navn,
                        inrxDeltakerId = p.DeltakerId,
                        klasse = p.Klasse.navn,
                        mKlasse1 = p.Mklasse1.navn,
                        mKlasse2 = p.Mklasse2.navn,
                        inrxKlasseId = p.Klasse.inrxId,
                        inrxMKlasse1Id = p.Mklasse1.inrxId,
                        inrxMKlasse2Id = p.Mklasse2.inrxId,
                        ovelseNavn = p.OvelseDef.navn,
                        ovelseKortNavn = p.OvelseDef.kortNavn,
                        inrxOvelseDefId = p.OvelseDefId,
                        inrxOvelseDId = p.OvelseDef.inrxId,
                        trackVal = p.OvelseDef.liveTrackVal,
                        kommentar = p.kommentar,
                        statDnf = p.statdnf,
                        statDns = p.statdns,
                        statDsq = p.statdsq,
                        serierPerDel1 = p.OvelseDef.serierpdelovelse1,
                        serierPerDel2 = p.OvelseDef.serierpdelovelse2,
                        serierPerDel3 = p.OvelseDef.serierpdelovelse3,
                        serierPerDel4 = p.OvelseDef.serierpdelovelse4,
                        serierPerDel5 = p.OvelseDef.serierpdelovelse5,
                        serierPerDel6 = p.OvelseDef.serierpdelovelse6,
                        serierPerDel7 = p.OvelseDef.serierpdelovelse7,
                        serierPerDel8 = p.OvelseDef.serierpdelovelse8,
                        stage1 = p.OvelseDef.stage1,
                        stage2 = p.OvelseDef.stage2,
                        stage3 = p.OvelseDef.stage3,
                        stage4 = p.OvelseDef.stage4,
                        stage5 = p.OvelseDef.stage5,
                        stage6 = p.OvelseDef.stage6,
                        stage7 = p.OvelseDef.stage7,
                        stage8 = p.OvelseDef.stage8,
                        serierPrDelsum = p.OvelseDef.seriePerRang,
                        navnDel1 = p.OvelseDef.delovelsenavn1,
                        navnDel2 = p.OvelseDef.delovelsenavn2,
                        navnDel3 = p.OvelseDef.delovelsenavn3,
                        navnDel4 = p.OvelseDef.delovelsenavn4,
                        navnDel5 = p.OvelseDef.delovelsenavn5,
                        navnDel6 = p.OvelseDef.delovelsenavn6,
                        navnDel7 = p.OvelseDef.delovelsenavn7,
                        navnDel8 = p.OvelseDef.delovelsenavn8,
                        skPerSerie = p.OvelseDef.skuddpserie,
                        rangId = p.OvelseDef.HovedOvelse.RangeringId,
                        ovVariant = p.OvelseDef.HovedOvelse.ovVariant,
                        liveDigits = p.OvelseDef.liveDigits,
                        liveDigits2 = p.OvelseDef.liveDigits2,
                        ssp = p.OvelseDef.ssp,
                        ttList = p.OvelseDef.ttList,
                        InrxId = p.inrxId,
                        InrXHeatId = db.StartLag.Where(s => s.Id == p.startLagId).Select(s => s.inrxId).FirstOrDefault(),
                        PelnetiaPersonId = p.Deltaker.pelnetiaId,
                        PelnetiaPersonSa2Id = p.Deltaker.sa2Id,
                        InrxExId = p.OvelseDef.lid,
                        km = p.mestKm,
                        dm = p.mestDm,
                        nm = p.mestNm,
                        sortOrderClass = p.Klasse.sort,
                        sortOrderMClass1 = p.Mklasse1.sort,
                        sortOrderMClass2 = p.Mklasse2.sort
                    }).ToList();
                }
            }
            catch (Exception e0)
            {
                sendErrorMsg("SyraDor.SyraDor:getResultatViewLive: " + e0.ToString());
                return null;
            }
        }
    }
}
