/*
 * Builds result tables for a stevne, or for every stevne of one arrangement, by reading data
 * through the shared dbClient and passing it through four nested levels. getResultInfo calls
 * getResult once per stevne, getResult calls getHovedOvelseResult once per HovedOvelse, and that
 * method calls getOvelseDefResult for each OvelseDef in each requested section. getOvelseDefResult
 * in turn calls getKlasseResult for each non-empty class or team group. Sorting, prize, omskyting
 * and medal work is handed to one CalcCmn instance that all levels share. Every level catches its
 * own exceptions, reports them through the static sendError event and returns an empty list, null
 * or a fallback value instead of throwing.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using WelveVio;
using SyneTro;
using SfpDbWcfProxy;
using NorveRo.Result;

namespace NorveRo
{
    public class CalcResult
    {
        /// <summary>
        /// Static, so a handler subscribed here receives messages from every CalcResult instance,
        /// not only the one it was attached through.
        /// </summary>
        public static event WelveVio.message sendInfo;
        /// <summary>
        /// Raised by sendErrorMsg from every catch block in this class; with no subscriber the ?.
        /// invocation does nothing and the error text is lost.
        /// </summary>
        public static event WelveVio.message sendError;
        /// <summary>
        /// One CalcCmn per CalcResult, created in the constructor and used for the sorting,
        /// filtering, prize and omskyting steps at every level.
        /// </summary>
        private CalcCmn calc;
        /// <summary>
        /// Every database read in this class goes through this proxy; the class never creates or
        /// disposes it.
        /// </summary>
        private SfpDbWcfProxy.SfpDbWcfProxy dbClient;

        /// <summary>
        /// Although the parameter is passed by ref, only the reference value is stored, so pointing
        /// the caller's variable at another proxy later does not change this field.
        /// </summary>
        public CalcResult(ref SfpDbWcfProxy.SfpDbWcfProxy dbClient)
        {
            calc = new CalcCmn();
            this.dbClient = dbClient;
        }

        /// <summary>
        /// With getArrResult true, stevneId is ignored and one ResultInfo is built per stevne
        /// returned for arrId; otherwise arrId is ignored and exactly one entry is built for
        /// stevneId. The remaining flags go unchanged to getResult for every stevne. If any step
        /// throws, the entries collected so far are discarded and an empty list is returned, not
        /// null.
        /// </summary>
        public List<ResultInfo> getResultInfo(bool getArrResult, int arrId, int stevneId, bool apen, bool km, bool dm, bool nm, bool kmlag, bool dmlag, bool nmlag, bool internalUse)
        {
            try
            {
                List<ResultInfo> retVal = new List<ResultInfo>();

                if (getArrResult)
                {
                    foreach (Stevne stevne in dbClient.getStevneByArrId(arrId))
                    {
                        ResultInfo res = new ResultInfo();
                        res.stevne = stevne;
                        // One klubb lookup per stevne, so an arrangement with many stevne makes
                        // one extra round trip for each.
                        res.klubb = dbClient.getKlubbById(res.stevne.KlubbId);                                                

                        // getResult returns null when it fails internally, so the entry can still
                        // be added with a null result list.
                        res.result = getResult(res.stevne.Id, apen, km, dm, nm, kmlag, dmlag, nmlag, internalUse);
                        retVal.Add(res);
                    }
                }
                else
                {
                    ResultInfo res = new ResultInfo();
                    // If the proxy returns null here, the KlubbId access on the next line throws,
                    // and the catch block turns that into an empty list.
                    res.stevne = dbClient.getStevneById(stevneId);
                    res.klubb = dbClient.getKlubbById(res.stevne.KlubbId);

                    res.result = getResult(res.stevne.Id, apen, km, dm, nm, kmlag, dmlag, nmlag, internalUse);
                    retVal.Add(res);
                }

                return retVal;
            }
            catch (Exception exc)
            {
                sendErrorMsg("NorveRo.CalcResult:getResultInfo: " + exc.ToString());
                return new List<ResultInfo>();
            }
        }

        /// <summary>
        /// Loads one CalcResultView bundle for the stevne, then builds a ResHovedOvelse for each of
        /// its HovedOvelse entries, in the order the bundle lists them. Unlike getResultInfo, a
        /// failure here returns null.
        /// </summary>
        public List<ResHovedOvelse> getResult(int stevneId, bool apen, bool km, bool dm, bool nm, bool kmlag, bool dmlag, bool nmlag, bool internalUse)
        {
            try
            {
                List<ResHovedOvelse> hoResult = new List<ResHovedOvelse>();
                CalcResultView calcResultParams = dbClient.getCalcResultParams(stevneId);

                foreach (HovedOvelse hoOvelse in calcResultParams.hovedOvelser)
                {
                    // premieConf stays null when no prize configuration matches this HovedOvelse;
                    // it can also be non-null while premiering stays false, when its premietype is
                    // not "A".
                    PremieringStevne premieConf = null;
                    bool premiering = false;
                    if (calcResultParams.premieConf.Any(p => p.HovedOvelseId == hoOvelse.Id))
                    {
                        // Only the first configuration with a matching HovedOvelseId is used; any
                        // later duplicates are ignored.
                        premieConf = calcResultParams.premieConf.First(p => p.HovedOvelseId == hoOvelse.Id);
                        // A null premietype would throw here, and the catch block would make the
                        // whole getResult call return null.
                        if (premieConf.premietype.Equals("A"))
                        {
                            premiering = true;
                        }
                    }

                    // Each entry also gets a distinct result count from a separate database call,
                    // so every HovedOvelse costs at least this query plus the ones made inside
                    // getHovedOvelseResult.
                    hoResult.Add(new ResHovedOvelse(
                        getHovedOvelseResult(calcResultParams.stevne, hoOvelse, premieConf, calcResultParams.klasser,
                             calcResultParams.mKlasser, apen, km, dm, nm, kmlag, dmlag, nmlag, premiering, calcResultParams.info.dmTxt,
                             calcResultParams.info.kmTxt, calcResultParams.stevne.reduserbarFelt, calcResultParams.stevne.feltSerieCount, internalUse),
                        hoOvelse.navn, premieConf, premiering, hoOvelse.RangeringId, dbClient.getResultatCountByIdHovOvelseDistinct(stevneId, hoOvelse.Id)));
                }

                return hoResult;
            }
            catch (Exception exc)
            {
                sendErrorMsg("NorveRo.CalcResult:getResult: " + exc.ToString());
                return null;
            }
        }
        
        /// <summary>
        /// Builds the ResOvelseDef sections for one HovedOvelse in a fixed order: apen, dm, dm lag,
        /// km, km lag, nm and nm lag. Each section except apen runs only when both its request flag
        /// and the matching mestDm, mestKm or mestNm flag on the stevne are true. Inside a section,
        /// an OvelseDef is added only if it has at least one result row, so empty exercises never
        /// produce empty tables. Each lag section adds its plain team entries for all OvelseDefs
        /// first, then all mix entries.
        /// </summary>
        private List<ResOvelseDef> getHovedOvelseResult(Stevne stevne, HovedOvelse hoOvelse, PremieringStevne premieConf, List<Klasse> klasser, 
            List<Mklasse> mKlasser, bool apen, bool km, bool dm, bool nm, bool kmlag, bool dmlag, bool nmlag, bool premiering, string dmTxt,
            string kmTxt, bool redusertFelt, int feltSerieCount, bool internalUse)
        {
            try
            {
                List<ResOvelseDef> res = new List<ResOvelseDef>();
                // These three lists are reused and overwritten from section to section; none of
                // them carries data from one section to the next.
                List<ResultatViewRang> resultat = new List<ResultatViewRang>();
                List<ResultatViewRang> resultatIn = new List<ResultatViewRang>();
                List<ResultatViewRang> resultatLag = new List<ResultatViewRang>();
                // The OvelseDef list is fetched once and shared by every section below.
                List<OvelseDef> ovelseDef = dbClient.getOvelseDefByStevneIdHovedOvId(stevne.Id, hoOvelse.Id);
                if (apen)
                {
                    // All results for the stevne are fetched in one call and then split per
                    // OvelseDef in memory.
                    resultat = dbClient.getResultatViewAll(stevne.Id);
                    foreach (OvelseDef ov in ovelseDef)
                    {
                        resultatIn = resultat.Where(p => p.ovelseDefId == ov.Id).ToList();
                        if (resultatIn.Count > 0)
                        {
                            // premieConf is non-null here, because getResult sets premiering only
                            // after it has found a configuration. The call works on the
                            // klassepremiering rows only and runs before getOvelseDefResult, so
                            // its effect on the shared row objects is already in place when the
                            // per-class pass starts.
                            if (premiering)
                            {
                                calc.calculateBestemPrize(calc.sortRes(resultatIn.Where(p => p.klassepremiering).ToList(), hoOvelse.RangeringId, false), premieConf.premiebestem);
                            }
                            // The base stays 0 for other ranking types. For the felt ranking it is
                            // the top totsum or -1, as decided by getRankingBaseFelt. Max cannot
                            // fail on an empty list here because of the Count check above.
                            int RankingBasefelt = 0;
                            if (hoOvelse.RangeringId == Globals.RangeringFeltId)
                            {
                                RankingBasefelt = getRankingBaseFelt(resultatIn.Max(p => p.totsum), stevne.maxpoengfelt);
                            }

                            // The only call that sets the apen flag in getOvelseDefResult, so
                            // these rows are grouped by ordinary Klasse. The entry is titled with
                            // the plain exercise name.
                            res.Add(new ResOvelseDef(getOvelseDefResult(klasser, mKlasser, resultatIn, true, false, false, 0, stevne.mestrang, false, premiering, 
                                premieConf, false, RankingBasefelt, ov, hoOvelse.RangeringId, redusertFelt, internalUse), ov.navn, false, false,false,false, ov.Id, false, false, 
                                ov.klasseforing, getdelsumCount(ov, hoOvelse.RangeringId, redusertFelt, feltSerieCount), ov.sa2Id, null));
                        }
                    }
                }

                // The mesterskap rows are fetched per stevne and split per OvelseDef as in the
                // apen section. Here premiering is always passed as false and stevne.maxpoengfelt
                // is passed as the ranking base instead of a value computed from the results.
                if (dm && stevne.mestDm)
                {
                    resultat = dbClient.getResultatViewAllDmMest(stevne.Id);
                    foreach (OvelseDef ov in ovelseDef)
                    {
                        resultatIn = resultat.Where(p => p.ovelseDefId == ov.Id).ToList();
                        if (resultatIn.Count > 0)
                        {
                            res.Add(new ResOvelseDef(getOvelseDefResult(klasser, mKlasser, resultatIn, false, true, false, 0, stevne.mestrang, ov.mestOmskyting, 
                                false, premieConf, false, stevne.maxpoengfelt, ov, hoOvelse.RangeringId, redusertFelt, internalUse), dmTxt + ": " + ov.navn, false, false, true, false, ov.Id, true, false,
                                ov.klasseforing, getdelsumCount(ov, hoOvelse.RangeringId, redusertFelt, feltSerieCount), ov.sa2Id, null));
                        }
                    }
                }
                
                // Team results are queried per OvelseDef rather than filtered in memory. The third
                // argument is false for the plain pass and true for the mix pass, which checks
                // completeness against Globals.MaxLagDeltMix instead of Globals.MaxLagDelt. The
                // participant list is fetched only for exercises that have team rows.
                if (dmlag && stevne.mestDm)
                {
                    foreach (OvelseDef ov in ovelseDef)
                    {
                        resultatLag = dbClient.getResultatViewLagDmOvelse(stevne.Id, ov.Id, false);
                        if (resultatLag.Count > 0)
                        {
                            res.Add(new ResOvelseDef(
                                getOvelseDefResult(klasser, mKlasser, resultatLag, false, false, true, Globals.MaxLagDelt, false, false, false, premieConf, false, 
                                stevne.maxpoengfelt, ov, hoOvelse.RangeringId, redusertFelt, internalUse), 
                                dmTxt + " Lag: " + ov.navn, false, false, true, true, ov.Id, false, false, 
                                ov.klasseforing, getdelsumCount(ov, hoOvelse.RangeringId, redusertFelt, feltSerieCount), ov.sa2Id, 
                                dbClient.getResultatViewLagDmDeltakere(stevne.Id, ov.Id)));
                        }
                    }

                    foreach (OvelseDef ov in ovelseDef)
                    {
                        resultatLag = dbClient.getResultatViewLagDmOvelse(stevne.Id, ov.Id, true);
                        if (resultatLag.Count > 0)
                        {
                            res.Add(new ResOvelseDef(
                                getOvelseDefResult(klasser, mKlasser, resultatLag, false, false, true, Globals.MaxLagDeltMix, false, false, false, premieConf, false,
                                stevne.maxpoengfelt, ov, hoOvelse.RangeringId, redusertFelt, internalUse), 
                                dmTxt + " Mix-lag: " + ov.navn, false, false, true, true, ov.Id, false, false, 
                                ov.klasseforing, getdelsumCount(ov, hoOvelse.RangeringId, redusertFelt, feltSerieCount), ov.sa2Id, 
                                dbClient.getResultatViewLagDmDeltakere(stevne.Id, ov.Id)));
                        }
                    }
                }

                // Same structure as the dm section, but it uses the km query, the mestKm flag and
                // the kmTxt prefix, and it sets a different flag position in ResOvelseDef.
                if (km && stevne.mestKm)
                {
                    resultat = dbClient.getResultatViewAllKmMest(stevne.Id);
                    foreach (OvelseDef ov in ovelseDef)
                    {
                        resultatIn = resultat.Where(p => p.ovelseDefId == ov.Id).ToList();
                        if (resultatIn.Count > 0)
                        {
                            res.Add(new ResOvelseDef(getOvelseDefResult(klasser, mKlasser, resultatIn, false, true, false, 0, stevne.mestrang,
                                ov.mestOmskyting, false, premieConf, false, stevne.maxpoengfelt, ov, hoOvelse.RangeringId, redusertFelt, internalUse), kmTxt + ": " + ov.navn, false, true, false, 
                                false, ov.Id, true, false, ov.klasseforing, getdelsumCount(ov, hoOvelse.RangeringId, redusertFelt, feltSerieCount), ov.sa2Id, null));
                        }
                    }
                }

                // Mirrors the dm lag section, except that participants come from
                // getResultatViewLagDeltakere and titles use kmTxt.
                if (kmlag && stevne.mestKm)
                {
                    foreach (OvelseDef ov in ovelseDef)
                    {
                        resultatLag = dbClient.getResultatViewLagKmOvelse(stevne.Id, ov.Id, false);
                        if (resultatLag.Count > 0)
                        {
                            res.Add(new ResOvelseDef(getOvelseDefResult(klasser, mKlasser, resultatLag, false, false, true, Globals.MaxLagDelt,
                                false, false, false, premieConf, false, stevne.maxpoengfelt, ov, hoOvelse.RangeringId, redusertFelt, internalUse), 
                                kmTxt + " Lag: " + ov.navn, false, true, false, true, ov.Id, false, false, 
                                ov.klasseforing, getdelsumCount(ov, hoOvelse.RangeringId, redusertFelt, feltSerieCount), ov.sa2Id, 
                                dbClient.getResultatViewLagDeltakere(stevne.Id, ov.Id)));
                        }
                    }

                    foreach (OvelseDef ov in ovelseDef)
                    {
                        resultatLag = dbClient.getResultatViewLagKmOvelse(stevne.Id, ov.Id, true);
                        if (resultatLag.Count > 0)
                        {
                            res.Add(new ResOvelseDef(getOvelseDefResult(klasser, mKlasser, resultatLag, false, false, true, Globals.MaxLagDeltMix,
                                false, false, false, premieConf, false, stevne.maxpoengfelt, ov, hoOvelse.RangeringId, redusertFelt, internalUse), 
                                kmTxt + " Mix-lag: " + ov.navn, false, true, false, true, ov.Id, false, false, 
                                ov.klasseforing, getdelsumCount(ov, hoOvelse.RangeringId, redusertFelt, feltSerieCount), ov.sa2Id, 
                                dbClient.getResultatViewLagDeltakere(stevne.Id, ov.Id)));
                        }
                    }
                }

                // Unlike dm and km, this section runs the bestem prize step and computes the felt
                // ranking base just as the apen section does. It passes nm as true and
                // mestRangering as false, so getKlasseResult takes its nm branch. The finalist
                // flag of the entry is true only when the exercise defines at least one finalist.
                if (nm && stevne.mestNm)
                {
                    resultat = dbClient.getResultatViewAllNmMest(stevne.Id);
                    foreach (OvelseDef ov in ovelseDef)
                    {
                        resultatIn = resultat.Where(p => p.ovelseDefId == ov.Id).ToList();
                        if (resultatIn.Count > 0)
                        {
                            if (premiering)
                            {
                                calc.calculateBestemPrize(calc.sortRes(resultatIn.Where(p => p.klassepremiering).ToList(), hoOvelse.RangeringId, false), premieConf.premiebestem);
                            }
                            int RankingBasefelt = 0;
                            if (hoOvelse.RangeringId == Globals.RangeringFeltId)
                            {
                                RankingBasefelt = this.getRankingBaseFelt(resultatIn.Max(p => p.totsum), stevne.maxpoengfelt);
                            }

                            res.Add(new ResOvelseDef(getOvelseDefResult(klasser, mKlasser, resultatIn, false, true, false, 0, false, ov.mestOmskyting, premiering, 
                                premieConf, true, RankingBasefelt, ov, hoOvelse.RangeringId, redusertFelt, internalUse), 
                                ov.navn, true, false, false, false, ov.Id, true, ov.finalister > 0, ov.klasseforing,
                                getdelsumCount(ov, hoOvelse.RangeringId, redusertFelt, feltSerieCount), ov.sa2Id, null));
                        }
                    }
                }

                // The nm team entries have no text prefix beyond "Lag: " or "Mix-lag: ", and nm is
                // passed as true to the per-class pass.
                if (nmlag && stevne.mestNm)
                {
                    foreach (OvelseDef ov in ovelseDef)
                    {
                        resultatLag = dbClient.getResultatViewLagNmOvelse(stevne.Id, ov.Id, false);
                        if (resultatLag.Count > 0)
                        {
                            res.Add(new ResOvelseDef(getOvelseDefResult(klasser, mKlasser, resultatLag, false, false, true, Globals.MaxLagDelt, false, false, 
                                false, premieConf, true, stevne.maxpoengfelt, ov, hoOvelse.RangeringId, redusertFelt, internalUse), 
                                "Lag: " + ov.navn, true ,false, false, true, ov.Id, false, false, ov.klasseforing, 
                                getdelsumCount(ov, hoOvelse.RangeringId, redusertFelt, feltSerieCount), ov.sa2Id, dbClient.getResultatViewLagDeltakere(stevne.Id, ov.Id)));
                        }
                    }

                    foreach (OvelseDef ov in ovelseDef)
                    {
                        resultatLag = dbClient.getResultatViewLagNmOvelse(stevne.Id, ov.Id, true);
                        if (resultatLag.Count > 0)
                        {
                            res.Add(new ResOvelseDef(getOvelseDefResult(klasser, mKlasser, resultatLag, false, false, true, Globals.MaxLagDeltMix, false, 
                                false, false, premieConf, true, stevne.maxpoengfelt, ov, hoOvelse.RangeringId, redusertFelt, internalUse), 
                                "Mix-lag: " + ov.navn, true, false, false, true, ov.Id, false, false, 
                                ov.klasseforing, getdelsumCount(ov, hoOvelse.RangeringId, redusertFelt, feltSerieCount), ov.sa2Id, 
                                dbClient.getResultatViewLagDeltakere(stevne.Id, ov.Id)));
                        }
                    }
                }
                return res;
            }
            catch (Exception exc)
            {
                // getResult passes this null straight into the ResHovedOvelse it builds, so a
                // failed HovedOvelse still appears, without sections.
                sendErrorMsg("NorveRo.CalcResult:getHovedOvelseResult: " + exc.ToString());
                return null;
            }
        }

        /// <summary>
        /// Splits the rows of one OvelseDef into ResKlasse groups by one of three independent
        /// modes. apen groups by Klasse, mesterskap by Mklasse, and lag aggregates rows into team
        /// rows per Mklasse. Every call in getHovedOvelseResult sets exactly one of the three
        /// flags. Classes named "-" are skipped, and a class with no matching rows adds nothing.
        /// </summary>
        private List<ResKlasse> getOvelseDefResult(List<Klasse> klasser, List<Mklasse> mKlasser, List<ResultatViewRang> resultatIn, bool apen, bool mesterskap, bool lag,
            int maxLagDelt, bool mestRangering, bool mestOmskyting, bool premiering, PremieringStevne premieConf, bool nm, int rankingBasefelt, OvelseDef ovelseDef, int rangeringId,
            bool redusertFelt, bool internalUse)
        {
            try
            {
                List<ResKlasse> resOvelse = new List<ResKlasse>();
                List<ResultatViewRang> res = new List<ResultatViewRang>();

                if (apen)
                {
                    // Ordinary classes never get omskyting, finale or medal placement here,
                    // because those arguments are passed as false. The prize and ranking behaviour
                    // comes from the Klasse's own premiering and rangering flags.
                    foreach (Klasse kl in klasser.Where(p => !p.navn.Equals("-")))
                    {
                        res = calc.filterKlasse(resultatIn, kl.Id);
                        if (res.Count > 0)
                        {
                            resOvelse.Add(new ResKlasse(getKlasseResult(res, mesterskap, lag, mestRangering, premiering, premieConf, nm, ovelseDef.finalister, rankingBasefelt, 
                                ovelseDef, rangeringId, false, false, false, false, kl.nifId, false, kl.premiering, kl.rangering, redusertFelt),
                                kl.navn, false, false, kl.premiering, kl.rangering, kl.sa2Id));
                        }
                    }
                }

                if (mesterskap)
                {
                    // Medal placement is requested only for callers that are not internal and only
                    // for classes with plToMedal. rangering is always true, so these classes are
                    // always ranked. The group is flagged for omskyting only when the class allows
                    // it, the exercise allows it and the call is for nm.
                    foreach (Mklasse mkl in mKlasser.Where(p => !p.navn.Equals("-")))
                    {
                        res = calc.filterMklasse(resultatIn, mkl.Id);
                        if (res.Count > 0)
                        {
                            resOvelse.Add(new ResKlasse(
                                getKlasseResult(res, mesterskap, lag, mestRangering, premiering, premieConf, nm, ovelseDef.finalister, rankingBasefelt, ovelseDef, rangeringId, 
                                            mkl.omskyting, mestOmskyting, mkl.medaljeJr, mkl.finale, mkl.nifId, !internalUse && mkl.plToMedal, mkl.premiering, true, redusertFelt),
                                mkl.navn, (mkl.omskyting && mestOmskyting) && nm, mkl.finale, nm, false, mkl.sa2Id));
                        }
                    }
                }

                if (lag)
                {
                    foreach (Mklasse mkl in mKlasser.Where(p => !p.navn.Equals("-")))
                    {
                        // Each row returned by aggregateLag stands for one team. Its status below
                        // is derived from the member rows in resultatIn that share its lagId.
                        res = calc.aggregateLag(resultatIn, mkl.Id);
                        if (res.Count > 0)
                        {
                            foreach (ResultatViewRang rangRes in res)
                            {
                                // The checks set at most one status and stop at the first match,
                                // in this order: incomplete, wrong member count, dnf, dns, dsq.
                                // For example, if maxLagDelt is 3 and only two member rows carry
                                // this lagId, the team is marked incomplete even though no member
                                // is flagged. Only the dnf, dns and dsq branches clear
                                // statcomplete.
                                rangRes.statcomplete = true;
                                if (resultatIn.Any(p => p.lagId == rangRes.lagId && p.statincomplete))
                                {
                                    rangRes.statincomplete = true;
                                }
                                else if (resultatIn.Count(p => p.lagId == rangRes.lagId) != maxLagDelt)
                                {
                                    rangRes.statincomplete = true;
                                }
                                else if (resultatIn.Any(p => p.lagId == rangRes.lagId && p.statdnf))
                                {
                                    rangRes.statdnf = true;
                                    rangRes.statcomplete = false;
                                }
                                else if (resultatIn.Any(p => p.lagId == rangRes.lagId && p.statdns))
                                {
                                    rangRes.statdns = true;
                                    rangRes.statcomplete = false;
                                }
                                else if (resultatIn.Any(p => p.lagId == rangRes.lagId && p.statdsq))
                                {
                                    rangRes.statdsq = true;
                                    rangRes.statcomplete = false;
                                }

                            }
                            // Teams take plToMedal straight from the Mklasse without the
                            // internalUse check used in the mesterskap branch. Premiering for the
                            // class is forced to true, but the premiering argument passed from the
                            // lag sections is always false.
                            resOvelse.Add(new ResKlasse(getKlasseResult(res, mesterskap, lag, mestRangering, premiering, premieConf, nm, ovelseDef.finalister, rankingBasefelt, ovelseDef, rangeringId, 
                                false, false, mkl.medaljeJr, false, mkl.nifId, mkl.plToMedal, true, true, redusertFelt),
                                mkl.navn, false, false, false, false, mkl.sa2Id));
                        }
                    }
                }

                return resOvelse;
            }
            catch (Exception exc)
            {
                sendErrorMsg("NorveRo.CalcResult:getOvelseDefResult: " + exc.ToString());
                return null;
            }
        }

        /// <summary>
        /// Orders one group's rows and fills their display texts. Most sort calls return a list
        /// that replaces resultatIn, and that list is what gets returned; the returned order is the
        /// final placing order. The mesterskap branch has its own nm sub-branch and ends with
        /// optional medal placement. The lag branch sorts teams, and the plain branch ranks or just
        /// orders rows before applying prizes. The loop that follows then writes omskyting, final,
        /// prize and status texts on each row.
        /// </summary>
        private List<ResultatViewRang> getKlasseResult(List<ResultatViewRang> resultatIn, bool mesterskap, bool lag, bool mestRangering, bool premiering, PremieringStevne premieConf,
            bool nm, int nmFinalistCount, int rankingBasefelt, OvelseDef ovelseDef, int rangeringId, bool klasseOmsk, bool mestOmskyting, bool mKlasseJr, bool finaleKlasse, int klasseNifId, 
            bool placeToMedal, bool klassePremiering, bool rangering, bool redusertFelt)
        {
            try
            {

                if (mesterskap)
                {
                    if (nm)
                    {
                        // Prize shares are applied before sorting here, while the plain branch
                        // applies prizes after sorting. Both premiering and the class's own
                        // premiering flag must be set.
                        if(premiering && klassePremiering)
                        {
                            calc.calculatePrizeNm(resultatIn, premieConf.premieandel, rangeringId);
                        }

                        // With finalists defined, finale classes are sorted using the finalist
                        // count. Non-finale classes fall back to the omskyting sort or the plain
                        // ranking sort.
                        if (nmFinalistCount > 0)
                        {
                            if (finaleKlasse)
                            {
                                resultatIn = calc.sortResMest(resultatIn, true, nmFinalistCount, rangeringId);
                            }
                            else
                            {
                                if (klasseOmsk && (mestOmskyting))
                                {
                                    resultatIn = calc.sortResMest(resultatIn, true, 0, rangeringId);
                                    calcOmskyting(resultatIn, true);
                                }
                                else
                                {
                                    resultatIn = calc.sortRes(resultatIn, rangeringId, true);
                                }                                
                            }
                        }
                        else
                        {
                            // The outer else lets through any count of 0 or below, but only
                            // exactly 0 is handled here; a negative finalist count leaves the rows
                            // in the order they came in.
                            if (nmFinalistCount == 0)
                            {
                                if (klasseOmsk && (mestOmskyting))
                                {
                                    resultatIn = calc.sortResMest(resultatIn, true, nmFinalistCount, rangeringId);
                                    calcOmskyting(resultatIn, true);
                                }
                                else
                                {
                                    resultatIn = calc.sortRes(resultatIn, rangeringId, true);
                                }
                            }
                        }
                    }
                    else
                    {
                        // The omskyting sort runs only when mestRangering is off and both the
                        // class and the exercise allow omskyting. In this branch nm is always
                        // false, so calcOmskyting counts all rows.
                        if(!mestRangering && klasseOmsk && (mestOmskyting))
                        {
                            resultatIn = calc.sortResMest(resultatIn, nm, nmFinalistCount, rangeringId);
                            calcOmskyting(resultatIn, false);
                        }
                        else
                        {
                            resultatIn = calc.sortRes(resultatIn, rangeringId, false);
                        }                        
                    }

                    // Runs after the mesterskap sort, so medal places follow the final order.
                    if (placeToMedal)
                    {
                        resultatIn = calc.placeToMedal(resultatIn, nm, mKlasseJr);
                    }
                }
     
                else if(lag)
                {
                    resultatIn = calc.sortLag(resultatIn, rangeringId, nm);
                    if (placeToMedal)
                    {
                        resultatIn = calc.placeToMedal(resultatIn, nm, mKlasseJr);
                    }                   
                }
                else
                {
                    if (rangering)
                    {
                        resultatIn = calc.sortRes(resultatIn, rangeringId, false);
                        if(rangeringId == Globals.RangeringLuftId)
                        {
                            // Only the luft ranking type gets an omskyting check after sorting,
                            // using the fixed Globals.LuftOmskMaxCount instead of the count from
                            // calcOmskyting.
                            calc.checkOmsk(resultatIn, Globals.LuftOmskMaxCount, false);
                        }
                    }
                    else
                    {
                        resultatIn = calc.sortResNoRang(resultatIn);
                    }

                    // Prizes follow the sorting step, so they are applied to rows already in their
                    // final order.
                    if (premiering && klassePremiering)
                    {
                        calc.calculatePrize(resultatIn, premieConf.premieandel);
                    }
                }

                // position is incremented before use, so the first row is 1 and matches the
                // placing order set above.
                int position = 0;
                foreach (ResultatViewRang res in resultatIn)
                {
                    position++;
                    if (mesterskap)
                    {
                        // The omskyting count is shown when the row is flagged for omskyting and
                        // mestRangering is off, or whenever its total is above zero, even if that
                        // flag is not set.
                        if ((res.omskyting && (!mestRangering)) || (res.totOmskyting > 0))
                        {
                            res.infoOmskText = res.totOmskyting.ToString();
                        }

                        if (nm)
                        {
                            // The final score is shown only for the first ovelseDef.finalister
                            // rows of a finale class, never for teams. N1 gives one decimal, so
                            // 102.4 is shown as "102.4" in a culture that uses a point. The
                            // omskyting text is cleared when both the final and omskyting totals
                            // are zero.
                            if (((position > 0) && (position <= ovelseDef.finalister)) && finaleKlasse && !lag)
                            {
                                res.infoOpprFinText = res.totFinale.ToString("N1");
                                if((res.totFinale == 0) && (res.totOmskyting == 0))
                                {
                                    res.infoOmskText = string.Empty;
                                }
                            }
                        }

                        if (nm && ovelseDef.klasseforing && rangeringId == Globals.RangeringFeltId)
                        {
                            calc.getKlasseOppr(rangeringId, ovelseDef, res, rankingBasefelt, klasseNifId, redusertFelt);
                        }
                    }
                    else if (lag)
                    {
                        // One database lookup per team row just to get the team name, so large
                        // team tables make many calls.
                        Lag lagDef = dbClient.getLagById(res.lagId);
                        res.lagNavn = lagDef.navn;
                    }
                    else if(rangering)
                    {                        
                        if ((res.omskyting || (res.totOmskyting > 0)))
                        {
                            res.infoOmskText = res.totOmskyting.ToString();
                        }

                        if (ovelseDef.klasseforing)
                        {
                            calc.getKlasseOppr(rangeringId, ovelseDef, res, rankingBasefelt, klasseNifId, redusertFelt);
                        }
                    }

                    // A row gets prize text only when its premie is positive. When a bestem prize
                    // also exists, the two are added and marked with a star: premie 100 and
                    // bestemPremie 50 give "*150".
                    if (premiering && klassePremiering)
                    {
                        if (res.premie > 0)
                        {
                            res.infoPremieText = res.premie.ToString();
                            if (res.bestemPremie > 0)
                            {
                                res.infoPremieText = "*" + (res.premie + res.bestemPremie).ToString();
                            }
                        }
                    }

                    // Status runs last so that it overrides the texts set above. If more than one
                    // flag is set, dns wins over dnf and dnf over dsq. The placing is blanked so
                    // the row shows no rank. A dsq with cause "x" shows "DSQ(x)", and one without
                    // a cause shows just "DSQ".
                    if (res.statdns) 
                    {
                        res.infoOpprFinText = "DNS";
                        res.infoOmskText = string.Empty;
                        res.infoPremieText = string.Empty;
                        res.plassering = string.Empty;
                    }
                    else if(res.statdnf)
                    {
                        res.infoOpprFinText = "DNF";
                        res.infoOmskText = string.Empty;
                        res.infoPremieText = string.Empty;
                        res.plassering = string.Empty;
                    }
                    else if(res.statdsq)
                    {
                        res.infoOpprFinText = "DSQ" + (string.IsNullOrEmpty(res.dsqCause) ? string.Empty : "(" + res.dsqCause + ")");
                        res.infoOmskText = string.Empty;
                        res.infoPremieText = string.Empty;
                        res.plassering = string.Empty;
                    }
                }
        
                return resultatIn;
            }
            catch (Exception exc)
            {
                sendErrorMsg("NorveRo.CalcResult:getKlasseResult: " + exc.ToString());
                return null;
            }
        }

        /// <summary>
        /// Works out how many top places count for omskyting, then hands that count to checkOmsk.
        /// The count is the ceiling of the row count times Globals.APremieringDel; for nm, rows
        /// with utenlStatsb set are left out. For example, with 10 counted rows and a fraction of
        /// 0.25, ceil(2.5) gives 3. The result is capped at Globals.MedalMaxCount. On error the
        /// rows are left as they are and only a message is sent.
        /// </summary>
        private void calcOmskyting(List<ResultatViewRang> resultatIn, bool nm)
        {
            try
            {
                int medalCount = 0;
                if (nm)
                {
                    medalCount = (int)Math.Ceiling(resultatIn.Count(p => !p.utenlStatsb) * Globals.APremieringDel);
                }
                else
                {
                    medalCount = (int)Math.Ceiling(resultatIn.Count * Globals.APremieringDel);
                }
                if(medalCount > Globals.MedalMaxCount)
                {
                    medalCount = Globals.MedalMaxCount;
                }

                calc.checkOmsk(resultatIn, medalCount, nm);
            }
            catch (Exception exc)
            {
                sendErrorMsg("NorveRo.CalcResult:calcOmskyting: " + exc.ToString());
            }
        }

        /// <summary>
        /// Returns maxAchieved when the best score is at least Globals.MinFeltPoengForKlasseVurd
        /// percent of the maximum, and -1 otherwise. The percentage uses integer division before it
        /// is stored as a double: 45 out of 60 gives 4500 / 60 = 75, and 4499 / 60 gives 74, not
        /// 74.98. A maximum of 0 or less leaves the percentage at 0.
        /// </summary>
        private int getRankingBaseFelt(int maxAchieved, int maxPoengFelt)
        {
            try
            {
                double maxPross = 0;
                if(maxPoengFelt>0)
                {
                    maxPross = ((maxAchieved * 100) / maxPoengFelt);
                }
                
                if(maxPross >= Globals.MinFeltPoengForKlasseVurd)
                {
                    return maxAchieved;
                }
                return -1;
            }
            catch (Exception exc)
            {
                sendErrorMsg("NorveRo.CalcResult:getRankingBaseFelt: " + exc.ToString());
                return -1;
            }
        }

        /// <summary>
        /// For the felt ranking with a reducible felt, the stevne-wide series count is returned
        /// unchanged. Otherwise the eight per-part series counts are summed and divided by
        /// seriePerRang with integer division; for example, 6 + 6 with the rest 0 and seriePerRang
        /// 2 gives 6. A seriePerRang of 0 throws DivideByZeroException, and the catch returns 10.
        /// </summary>
        private int getdelsumCount(OvelseDef ov, int rangeringId, bool reduserbarFelt, int feltSerieCount)
        {
            try
            {
                if ((rangeringId == Globals.RangeringFeltId) && (reduserbarFelt))
                {
                    return feltSerieCount;
                }
                return (ov.serierpdelovelse1 + ov.serierpdelovelse2 + ov.serierpdelovelse3 + ov.serierpdelovelse4 + ov.serierpdelovelse5
                    + ov.serierpdelovelse6 + ov.serierpdelovelse7 + ov.serierpdelovelse8) / ov.seriePerRang;
            }
            catch (Exception exc)
            {
                sendErrorMsg("NorveRo.CalcResult:getdelsumCount: " + exc.ToString());
                return 10;
            }
        }

        /// <summary>
        /// The ?. means nothing happens when no handler is attached. The catch path calls sendError
        /// without that check, so it throws if sendError has no subscriber.
        /// </summary>
        private void sendInfoMsg(string s)
        {
            try
            {
                sendInfo?.Invoke(s);
            }
            catch (Exception ex)
            {
                sendError("NorveRo.CalcResult:sendInfoMsg: " + ex.ToString());
            }
        }

        /// <summary>
        /// A handler that throws makes this method raise sendError again with the new text; that
        /// second call is not guarded, so an exception from it leaves the method.
        /// </summary>
        private void sendErrorMsg(string s)
        {
            try
            {
                sendError?.Invoke(s);
            }
            catch (Exception ex)
            {
                sendError("NorveRo.CalcResult:sendErrorMsg: " + ex.ToString());
            }
        }
    }
}
