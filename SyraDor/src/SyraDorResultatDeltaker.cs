/*
 * Reads Resultat rows from a fresh SyneTro.Ctx on each call and projects them into view objects,
 * either grouped under the start lags of a stevne's arrangement or filtered to one deltaker. The
 * per-deltaker queries come in a plain form and a form limited to rows with statcomplete set. Each
 * comes at stevne level and at arrangement level, where the arrangement form collects every stevne
 * of the arrangement and then fills startLagNr from StartLag. Failures are passed to sendErrorMsg.
 * All methods then return null except getResultatViewByArrangementDeltaker, which returns an empty
 * list.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace SyraDor
{
    public partial class SyraDor : iSyraDor
    {
        /// <summary>
        /// Get Resultat list for given stevne in startlag order
        /// </summary>
        /// <param name="stevneId"></param>
        /// <returns></returns>
        public List<SyneTro.StartLagViewExp> getResultatViewByStevneIdStartLagSort(int stevneId)
        {
            try
            {
                var res = new List<SyneTro.StartLagViewExp>();
                using (var ctx = new SyneTro.Ctx())
                {
                    if (ctx.Stevne.Any(p => p.Id == stevneId))
                    {
                        int arrId = ctx.Stevne.First(p => p.Id == stevneId).ArrangementId;
                        // Start lags come from the stevne's arrangement, ordered by nr, so one
                        // arrangement's lags are shared by all its stevner.
                        foreach (var sl in ctx.StartLag.Where(p => p.ArrangementId == arrId).OrderBy(p => p.nr))
                        {
                            // Each start lag is added even when it has no results in this stevne,
                            // giving an entry with an empty resultater list.
                            var slw = new SyneTro.StartLagViewExp() { Id = sl.Id, dato = sl.dato, nr = sl.nr };
                            // Only results of this stevne in this start lag are taken, sorted by
                            // standplass. navn joins first and last name with one space, e.g.
                            // "Ola" and "Nordmann" give "Ola Nordmann".
                            slw.resultater.AddRange(ctx.Resultat.Where(p => p.StevneId == stevneId && p.startLagId == sl.Id).
                                Select(p => new SyneTro.ResultatViewExp()
                                {
                                    Id = p.Id,
                                    standplass = p.standplass,
                                    navn = p.Deltaker.fnavn + " " + p.Deltaker.enavn,
                                    klubbNavn = p.Klubb.navn,
                                    klasseId = p.KlasseId,
                                    mKlasseId1 = p.MklasseId1,
                                    mKlasseId2 = p.MklasseId2,
                                    lagId1 = p.lagId1,
                                    lagId2 = p.lagId2,
                                    ovelseNavn = p.OvelseDef.navn,
                                    ovelseId = p.OvelseDefId

                                }).OrderBy(p => p.standplass).ToList());
                            res.Add(slw);

                        }
                        return res;
                    }
                    return res;
                }
            }
            catch (Exception err)
            {
                sendErrorMsg("SyraDor.SyraDor:getResultatViewByStevneIdStartLagSort: " + err.ToString());
                // Null on failure lets callers tell an error apart from a stevne with no start
                // lags or results.
                return null;
            }
        }

        /// <summary>
        /// Get list of results (StartLagView) filtered by stevne and deltaker
        /// </summary>
        /// <param name="stevneId"></param>
        /// <param name="deltakerId"></param>
        /// <returns></returns>
        public List<SyneTro.ResultatViewStartLag> getResultatViewByStevneDeltaker(int stevneId, int deltakerId)
        {
            try
            {
                using (var ctx = new SyneTro.Ctx())
                {
                   // Returns every result of the deltaker in the stevne, including contact fields
                   // from Deltaker, sorted by ovelseNavn. startLagNr is not projected, so it keeps
                   // its default here.
                   return ctx.Resultat.Where(p=>p.StevneId==stevneId && p.DeltakerId == deltakerId).Select(p => new SyneTro.ResultatViewStartLag
                        {
                            Id = p.Id,
                            standplass=p.standplass,
                            fnavn= p.Deltaker.fnavn,
                            enavn= p.Deltaker.enavn,
                            ovelseNavn=p.OvelseDef.navn,
                            ovelseDefId=p.OvelseDefId,
                            klasseNavn=p.Klasse.navn,
                            mKlasseNavn1=p.Mklasse1.navn,
                            mKlasseNavn2= p.Mklasse2.navn,
                            godkjVpn=p.godkjVpn,
                            betstartkont=p.betstartkont,
                            lagId1=p.lagId1,
                            lagId2=p.lagId2,
                            lag1=p.lag1active,
                            lag2=p.lag2active,
                            klubbShortNavn=p.Klubb.kortnavn,
                            startLagId=p.startLagId,
                            adresse=p.Deltaker.addresse,
                            postkode=p.Deltaker.postkode,
                            sted=p.Deltaker.sted,
                            epost = p.Deltaker.epost,
                            telefon=p.Deltaker.telefon
                        }).OrderBy(v => v.ovelseNavn).ToList();
                }
            }
            catch (Exception err)
            {
                sendErrorMsg("SyraDor.SyraDor:getResultatViewByStevneDeltaker: " + err.ToString());
                // Null on failure; getResultatViewByArrangementDeltaker passes this straight to
                // AddRange.
                return null;
            }
        }             

        public List<SyneTro.ResultatViewStartLag> getResultatViewByArrangementDeltaker(int arrId, int deltakerId)
        {
            try
            {
                using (var ctx = new SyneTro.Ctx())
                {
                    var l = new List<SyneTro.ResultatViewStartLag>();
                    // An arrangement with no stevner gives an empty list without further queries.
                    if (!ctx.Stevne.Any(p => p.ArrangementId == arrId))
                        return l;

                    var stevner = ctx.Stevne.Where(p => p.ArrangementId == arrId);
                    foreach (var stevne in stevner)
                    {
                        // Each call opens its own context inside this one. If that call fails and
                        // returns null, AddRange throws, and the catch below turns it into an
                        // empty list.
                        l.AddRange(getResultatViewByStevneDeltaker(stevne.Id, deltakerId));
                    }
                    // startLagNr is looked up one StartLag query per result, because the
                    // per-stevne projection only carries startLagId.
                    foreach (var res in l)
                    {
                        // A result whose startLagId matches no StartLag row keeps the default
                        // startLagNr, as in the Complete variant.
                        var sl = ctx.StartLag.FirstOrDefault(p => p.Id == res.startLagId);
                        if (sl != null) res.startLagNr = sl.nr;
                    }

                    // The per-stevne lists are each sorted only internally, so the combined list
                    // is sorted again. Results with the same ovelseNavn from start lags nr 3 and
                    // nr 1 end up with nr 1 first.
                    return l.OrderBy(v => v.ovelseNavn).ThenBy(p => p.startLagNr).ToList();
                }
            }
            catch (Exception err)
            {
                sendErrorMsg("SyraDor.SyraDor:getResultatViewByArrangementDeltaker: " + err.ToString());
                // Unlike the other methods, failure here yields an empty list, so callers cannot
                // tell an error from no results.
                return new List<SyneTro.ResultatViewStartLag>();
            }
        }

        /// <summary>
        /// Get completed results, list in ResultatViewStartLag format for a given stevne and deltaker
        /// </summary>
        /// <param name="stevneId"></param>
        /// <param name="deltakerId"></param>
        /// <returns></returns>
        public List<SyneTro.ResultatViewStartLag> getResultatViewByStevneDeltakerComplete(int stevneId, int deltakerId)
        {
            try
            {                
                using (var ctx = new SyneTro.Ctx())
                {
                   // Same projection as getResultatViewByStevneDeltaker, but only rows whose
                   // statcomplete flag is true are returned.
                   return ctx.Resultat.Where(p=>p.StevneId==stevneId && p.DeltakerId == deltakerId && p.statcomplete).Select(p => new SyneTro.ResultatViewStartLag
                        {
                            Id = p.Id,
                            standplass=p.standplass,
                            fnavn= p.Deltaker.fnavn,
                            enavn= p.Deltaker.enavn,
                            ovelseNavn=p.OvelseDef.navn,
                            ovelseDefId=p.OvelseDefId,
                            klasseNavn=p.Klasse.navn,
                            mKlasseNavn1=p.Mklasse1.navn,
                            mKlasseNavn2= p.Mklasse2.navn,
                            godkjVpn=p.godkjVpn,
                            betstartkont=p.betstartkont,
                            lagId1=p.lagId1,
                            lagId2=p.lagId2,
                            lag1=p.lag1active,
                            lag2=p.lag2active,
                            klubbShortNavn=p.Klubb.kortnavn,
                            startLagId=p.startLagId,
                            adresse=p.Deltaker.addresse,
                            postkode=p.Deltaker.postkode,
                            sted=p.Deltaker.sted,
                            epost = p.Deltaker.epost,
                            telefon=p.Deltaker.telefon
                        }).OrderBy(v => v.ovelseNavn).ToList();
                }
            }
            catch (Exception err)
            {
                sendErrorMsg("SyraDor.SyraDor:getResultatViewByStevneDeltakerComplete: " + err.ToString());
                // Null signals failure; an unknown stevne or deltaker gives an empty list instead.
                return null;
            }
        }

        /// <summary>
        /// Get deltakere for a given arrangement in format ResultatViewByStartLag
        /// </summary>
        /// <param name="arrId"></param>
        /// <param name="deltakerId"></param>
        /// <returns></returns>
        public List<SyneTro.ResultatViewStartLag> getResultatViewByArrangementDeltakerComplete(int arrId, int deltakerId)
        {
            try
            {
                // The list is created outside the using block so it can still be sorted and
                // returned after the context is disposed.
                var l = new List<SyneTro.ResultatViewStartLag>();
                using (var ctx = new SyneTro.Ctx())
                {
                    // No stevner in the arrangement returns the still-empty list.
                    if (!ctx.Stevne.Any(p => p.ArrangementId == arrId)) return l;

                    var stevner = ctx.Stevne.Where(p => p.ArrangementId == arrId);
                    foreach (var stevne in stevner)
                    {
                        // The query is inline rather than calling
                        // getResultatViewByStevneDeltakerComplete, and it projects no adresse,
                        // postkode, sted, epost or telefon. Those fields stay at their defaults in
                        // this result, unlike the stevne-level variant.
                        l.AddRange(ctx.Resultat.Where(p => p.StevneId == stevne.Id && p.DeltakerId == deltakerId && p.statcomplete).Select(p => new SyneTro.ResultatViewStartLag
                        {
                            Id = p.Id,
                            standplass = p.standplass,
                            fnavn = p.Deltaker.fnavn,
                            enavn = p.Deltaker.enavn,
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
                            klubbShortNavn = p.Klubb.kortnavn,
                            startLagId = p.startLagId
                        }));
                    }
                    foreach (var res in l)
                    {
                        var sl = ctx.StartLag.FirstOrDefault(p => p.Id == res.startLagId);
                        if (sl != null) res.startLagNr = sl.nr;
                    }
                }
                // The list is already in memory, so the sort by ovelseNavn then startLagNr runs
                // without the disposed context.
                return l.OrderBy(v => v.ovelseNavn).ThenBy(p => p.startLagNr).ToList();
            }
            catch (Exception err)
            {
                sendErrorMsg("SyraDor.SyraDor:getResultatViewByArrangementDeltakerComplete: " + err.ToString());
                // Null on failure, matching the stevne-level Complete variant rather than the
                // empty list of the non-Complete arrangement method.
                return null;
            }
        }
    }
}
