/*
 * Reads, counts, inserts and updates shooting results (Resultat rows) for a stevne through
 * short-lived Ctx database contexts, one context per call. The two view methods return only rows
 * marked statcomplete, flattened with their stevne, club, exercise and class names, and sorted in
 * memory after loading. Every write saves first and then calls broadcastArr for the arrangement,
 * plus broadcast per team for inserts and single updates, so listeners hear of a change only after
 * it is stored. Each public method catches any exception, reports it through sendErrorMsg and
 * returns null, -1 or false instead of throwing.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.ServiceModel;
using SyneTro;
using WelveVio;
using Util;
using Microsoft.EntityFrameworkCore;


namespace SyraDor
{
    public partial class SyraDor : iSyraDor
    {
        #region Resultat

        public List<ResultatViewFsu> getResultatViewFsu(int stevneId)
        {
            try
            {
                // A new context per call means nothing is cached between calls, and every call
                // sees the current database state.
                using (var ctx = new Ctx())
                {
                    // Only rows with statcomplete set are returned, so results still in progress
                    // never show up here.
                    return (from p in ctx.Resultat
                            where p.StevneId == stevneId && p.statcomplete
                            select new ResultatViewFsu
                            {
                                dato = p.Stevne.dato,
                                sted = p.Stevne.sted,
                                arrangorklubb = p.Stevne.Klubb.navn,
                                ovelse = p.OvelseDef.navn,
                                klasse = p.Klasse.navn,
                                mKlasse = p.Mklasse1.navn,
                                fnavn = p.Deltaker.fnavn,
                                enavn = p.Deltaker.enavn,
                                klubbNavn = p.Klubb.navn,
                                totsum = p.totsum,
                                krets = p.Stevne.Klubb.Krets.lid,
                                stevnenr = p.Stevne.pelnetiaId,
                                fsuid = p.OvelseDef.fsuid,
                                innertreff = p.totinnertreff
                            }
                              ).ToList().OrderBy(v => v.ovelse).ThenBy(p => p.fnavn, strCompareNo).ThenBy(p => p.enavn, strCompareNo).ToList();

                }
            }
            catch (Exception e)
            {
                // Callers must treat null as failure, distinct from an empty list for a stevne
                // with no completed results.
                sendErrorMsg("SyraDor.SyraDor:getResultatViewFsu: " + e.ToString());
                return null;
            }

        }
        public List<ResultatViewTable> getResultatViewTable(int stevneId)
        {
            try
            {
                using (var ctx = new Ctx())
                {
                    return (from p in ctx.Resultat
                            where p.StevneId == stevneId && p.statcomplete
                            select new ResultatViewTable
                            {
                                dato = p.Stevne.dato,
                                arrangorklubb = p.Stevne.Klubb.navn,
                                stevnenr = p.Stevne.pelnetiaId,
                                sted = p.Stevne.sted,
                                fnavn = p.Deltaker.fnavn,
                                enavn = p.Deltaker.enavn,
                                fdato = p.Deltaker.foedselsaar,
                                klubbNavn = p.Klubb.navn,
                                ovelse = p.OvelseDef.navn,
                                klasse = p.Klasse.navn,
                                mKlasse1 = p.Mklasse1.navn.Equals(Globals.KlasseNone) ? string.Empty : p.Mklasse1.navn,
                                mKlasse2 = p.Mklasse2.navn.Equals(Globals.KlasseNone) ? string.Empty : p.Mklasse2.navn,
                                godkjVpn = p.godkjVpn,
                                betalt = p.betstartkont,
                                ix1 = p.ix1,
                                ix2 = p.ix2,
                                ix3 = p.ix3,
                                ix4 = p.ix4,
                                ix5 = p.ix5,
                                ix6 = p.ix6,
                                ix7 = p.ix7,
                                ix8 = p.ix8,
                                ix9 = p.ix9,
                                ix10 = p.ix10,
                                ix11 = p.ix11,
                                ix12 = p.ix12,
                                ix13 = p.ix13,
                                ix14 = p.ix14,
                                ix15 = p.ix15,
                                ix16 = p.ix16,
                                s1 = p.sumr1,
                                s2 = p.sumr2,
                                s3 = p.sumr3,
                                s4 = p.sumr4,
                                s5 = p.sumr5,
                                s6 = p.sumr6,
                                s7 = p.sumr7,
                                s8 = p.sumr8,
                                s9 = p.sumr9,
                                s10 = p.sumr10,
                                s11 = p.sumr11,
                                s12 = p.sumr12,
                                s13 = p.sumr13,
                                s14 = p.sumr14,
                                s15 = p.sumr15,
                                s16 = p.sumr16,
                                innertreff = p.totinnertreff,
                                totsum = p.totsum,
                                oppdatert= p.oppdatert,
                                oppdatertAv = p.oppdatertAv
                            }
                              ).ToList().OrderBy(v => v.ovelse).ThenByDescending(p => p.totsum).
                                          ThenByDescending(p => p.innertreff).ThenByDescending(p => p.s16).
                                          ThenByDescending(p => p.s15).ThenByDescending(p => p.s14).
                                          ThenByDescending(p => p.s13).ThenByDescending(p => p.s12).
                                          ThenByDescending(p => p.s11).ThenByDescending(p => p.s10).
                                          ThenByDescending(p => p.s9).ThenByDescending(p => p.s8).
                                          ThenByDescending(p => p.s7).ThenByDescending(p => p.s6).
                                          ThenByDescending(p => p.s5).ThenByDescending(p => p.s4).
                                          ThenByDescending(p => p.s3).ThenByDescending(p => p.s2).
                                          ThenByDescending(p => p.s1).ThenByDescending(p => p.ix16).
                                          ThenByDescending(p => p.ix15).ThenByDescending(p => p.ix14).
                                          ThenByDescending(p => p.ix13).ThenByDescending(p => p.ix12).
                                          ThenByDescending(p => p.ix11).ThenByDescending(p => p.ix10).
                                          ThenByDescending(p => p.ix9).ThenByDescending(p => p.ix8).
                                          ThenByDescending(p => p.ix7).ThenByDescending(p => p.ix6).
                                          ThenByDescending(p => p.ix5).ThenByDescending(p => p.ix4).
                                          ThenByDescending(p => p.ix3).ThenByDescending(p => p.ix2).
                                          ThenByDescending(p => p.ix1).ThenBy(p => p.enavn, strCompareNo).
                                          ThenBy(p => p.fnavn, strCompareNo).ToList();

                }
            }
            catch (Exception e)
            {
                // A null return here means the query or the sort failed, not that the stevne has
                // no completed results.
                sendErrorMsg("SyraDor.SyraDor:getResultatViewTable: " + e.ToString());
                return null;
            }

        }

        /// <summary>
        /// Counts the distinct participants with any result in one of the exercises under the given
        /// main exercise.
        /// </summary>
        public int getResultatCountByIdHovOvelseDistinct(int stevneId, int hovedOvelseId)
        {
            try
            {
                using (var ctx = new Ctx())
                {

                    // The exercise ids are loaded first, so the second query can filter on them
                    // with Contains, which becomes an IN list. If the main exercise has no
                    // exercises, the list is empty and the count is 0.
                    List<int> ovelser = (from p in ctx.OvelseDef
                                         where p.HovedOvelseId == hovedOvelseId
                                         select p.Id).ToList();

                    // Distinct on DeltakerId counts a participant once, even if they have results
                    // in several exercises under the same main exercise.
                    return (from p in ctx.Resultat
                            where p.StevneId == stevneId && ovelser.Contains(p.OvelseDefId)
                            select p.DeltakerId).Distinct().Count();
                }
            }
            catch (Exception e)
            {
                sendErrorMsg("SyraDor.SyraDor:getResultatCountByIdHovOvelseDistinct: " + e.ToString());
                // -1 marks failure, since 0 is a valid count.
                return -1;
            }
        }

        public int getResultatCountByStevneIdDistinct(int stevneId)
        {
            try
            {
                using (var ctx = new Ctx())
                {
                    // Example: one participant with results in two exercises gives 1 here, but 2
                    // from getResultatCountByStevneId, which counts rows.
                    return (from p in ctx.Resultat
                            where p.StevneId == stevneId
                            select p.DeltakerId).Distinct().Count();

                }
            }
            catch (Exception e)
            {
                sendErrorMsg("SyraDor.SyraDor:getResultatCountByStevneIdDistinct: " + e.ToString());
                return -1;
            }
        }

        public int getResultatCountByStevneId(int stevneId)
        {
            try
            {
                using (var ctx = new Ctx())
                {

                    // Counts every Resultat row for the stevne, completed or not, with no distinct
                    // step.
                    return ctx.Resultat.Where(p => p.StevneId == stevneId).Count();

                }
            }
            catch (Exception e)
            {
                sendErrorMsg("SyraDor.SyraDor:getResultatCountByStevneId: " + e.ToString());
                return -1;
            }
        }

        public bool insertResultat(Resultat resultat)
        {

            try
            {
                using (var ctx = new Ctx())
                {
                    // First throws if the stevne does not exist. That happens before Add, so
                    // nothing is saved and the method returns false.
                    Stevne s = ctx.Stevne.First(p => p.Id == resultat.StevneId);

                    // The server sets the instance key, a new GUID string, the timestamp and the
                    // client name on each insert, overwriting anything the caller put in those
                    // fields.
                    resultat.instanceId = Util.Util.GetUniqueKey(Globals.DbRecordInstanceIdLen);
                    resultat.inrxId = System.Guid.NewGuid().ToString();
                    resultat.oppdatert = DateTime.Now;
                    resultat.oppdatertAv = Globals.clientNameinrX;

                    ctx.Resultat.Add(resultat);
                    // SaveChanges fills in resultat.Id from the database, and the broadcasts below
                    // need that Id.
                    ctx.SaveChanges();

                    // Listeners on the arrangement get the new Id and the starting team id as a
                    // string. If a broadcast throws at this point, the row is already saved but
                    // the method still returns false.
                    broadcastArr(s.ArrangementId, dbObj.Resultat, dbChangeType.insert, resultat.Id, resultat.startLagId.ToString(), s.ArrangementId, 0);
                    // Pam oppdateres kun hvis det startes som Pam
                    if (resultat.lagId1 > 0)
                    {
                        // Each of the two team slots gets its own team-level notice, but only when
                        // its team id is positive.
                        broadcast(s.Id, dbObj.ResultatPam, dbChangeType.insert, resultat.Id, string.Empty, resultat.StevneId, resultat.lagId1);
                    }
                    if (resultat.lagId2 > 0)
                    {
                        broadcast(s.Id, dbObj.ResultatPam, dbChangeType.insert, resultat.Id, string.Empty, resultat.StevneId, resultat.lagId2);

                    }
                    return true;
                }
            }
            catch (Exception e)
            {
                sendErrorMsg("SyraDor.SyraDor:insertResultat: " + e.ToString());
                return false;
            }

        }

        /// <summary>
        /// Works the same as insertResultat, but returns the generated Id instead of a flag.
        /// </summary>
        public int insertResultatReturnId(Resultat resultat)
        {
            int idInserted;
            try
            {
                using (var ctx = new Ctx())
                {
                    // A missing stevne throws here before anything is added, which gives -1.
                    Stevne s = ctx.Stevne.First(p => p.Id == resultat.StevneId);

                    resultat.instanceId = Util.Util.GetUniqueKey(Globals.DbRecordInstanceIdLen);
                    resultat.inrxId = System.Guid.NewGuid().ToString();
                    resultat.oppdatert = DateTime.Now;
                    resultat.oppdatertAv = Globals.clientNameinrX;

                    ctx.Resultat.Add(resultat);
                    ctx.SaveChanges();

                    broadcastArr(s.ArrangementId, dbObj.Resultat, dbChangeType.insert, resultat.Id, resultat.startLagId.ToString(), s.ArrangementId, 0);
                    // Pam oppdateres kun hvis det startes som Pam
                    
                    if (resultat.lagId1 > 0)
                    {
                        broadcast(s.Id, dbObj.ResultatPam, dbChangeType.insert, resultat.Id, string.Empty, resultat.StevneId, resultat.lagId1);
                    }
                    if (resultat.lagId2 > 0)
                    {
                        broadcast(s.Id, dbObj.ResultatPam, dbChangeType.insert, resultat.Id, string.Empty, resultat.StevneId, resultat.lagId2);

                    }

                    // The Id is only available after SaveChanges, so it is read here, after the
                    // broadcasts.
                    idInserted = resultat.Id;

                }
            }
            catch (Exception e)
            {
                sendErrorMsg("SyraDor.SyraDor:insertResultatReturnId: " + e.ToString());
                // -1 stands for failure; real Ids from the database are expected to be positive.
                return -1;
            }
            return idInserted;

        }

        /// <summary>
        /// Applies imported edits to existing rows by Id. Ids not found are skipped silently, and
        /// the method still returns true.
        /// </summary>
        public bool updateImpResultat(List<ResultatViewImpUpdate> impResultatList, int arrId)
        {
            try
            {
                using (var ctx = new Ctx())
                {
                    foreach (ResultatViewImpUpdate res in impResultatList)
                    {
                        // Any followed by First is two queries per item; First cannot throw here
                        // because Any has just confirmed the row exists.
                        if (ctx.Resultat.Any(p => p.Id == res.Id))
                        {
                            Resultat resultat = ctx.Resultat.First(p => p.Id == res.Id);
                            // The exercise is changed only while neither team slot is active, so a
                            // result tied to an active team keeps its exercise. The other fields
                            // are always overwritten.
                            if (!resultat.lag1active && !resultat.lag2active)
                            {
                                resultat.OvelseDefId = res.ovelseDef;
                            }
                            resultat.startLagId = res.startLag;
                            resultat.standplass = res.skiveNr;
                            resultat.KlasseId = res.klasse;
                            resultat.MklasseId1 = res.mKlasse1;
                            resultat.MklasseId2 = res.mKlasse2;
                        }
                    }
                    // One SaveChanges for the whole list stores all edits together. With an empty
                    // list this saves nothing, but the broadcast below is still sent.
                    ctx.SaveChanges();
                    // A single multUpdate notice with -1 placeholders tells listeners to reload
                    // the arrangement instead of naming each changed row.
                    broadcastArr(arrId, dbObj.Resultat, dbChangeType.multUpdate, -1, string.Empty, -1, -1);
                    return true;
                }
            }
            catch (Exception e)
            {
                sendErrorMsg("SyraDor.SyraDor:updateImpResultat: " + e.ToString());
                return false;
            }
        }

        /// <summary>
        /// Moves one result to a new target number. oldSkive is not stored; it only travels in the
        /// broadcast so listeners know which position was left.
        /// </summary>
        public bool updateResultatSkiveNr(int id, int oldSkive, int newSkive)
        {
            try
            {
                using (var ctx = new Ctx())
                {
                    // An unknown id gives false without any broadcast, unlike a caught exception,
                    // which also gives false but is reported first.
                    if (ctx.Resultat.Any(p => p.Id == id))
                    {
                        Resultat resultat = ctx.Resultat.First(p => p.Id == id);
                        resultat.standplass = newSkive;

                        ctx.SaveChanges();
                        // The stevne is looked up after saving, so a missing stevne throws after
                        // the new position is stored, and false is returned even though the change
                        // is saved.
                        Stevne s = ctx.Stevne.First(p => p.Id == resultat.StevneId);

                        // The start team id goes as a string, and the old and new positions go as
                        // the last two arguments.
                        broadcastArr(s.ArrangementId, dbObj.Resultat, dbChangeType.updateSkive, id, resultat.startLagId.ToString(), oldSkive, newSkive);

                        if (resultat.lagId1 > 0)
                        {
                            // Team listeners get an update notice with a fixed 1 in the argument
                            // where insertResultat passes the stevne id.
                            broadcast(s.Id, dbObj.ResultatPam, dbChangeType.update, resultat.Id, string.Empty, 1, resultat.lagId1);
                        }
                        if (resultat.lagId2 > 0)
                        {
                            broadcast(s.Id, dbObj.ResultatPam, dbChangeType.update, resultat.Id, string.Empty, 1, resultat.lagId2);
                        }
                        return true;
                    }
                    return false;
                }
            }
            catch (Exception e)
            {
                sendErrorMsg("SyraDor.SyraDor:updateResultatSkiveNr: " + e.ToString());
                return false;
            }
        }
        /// <summary>
        /// Saves whole Resultat objects sent by the client, stamping each one with the client name
        /// and the current time.
        /// </summary>
        public bool updateMultResultat(List<Resultat> resultat, int arrId, string client)
        {
            try
            {
                using (var ctx = new Ctx())
                {
                    foreach (Resultat res in resultat)
                    {
                        res.oppdatertAv = client;
                        res.oppdatert = DateTime.Now;
                        // Attach plus Modified marks every column for update, so each object must
                        // carry complete values; any field left at its default overwrites the
                        // stored value. There is no existence check, so an Id missing in the
                        // database makes SaveChanges throw, and none of the list is saved.
                        ctx.Resultat.Attach(res);
                        ctx.Entry(res).State = EntityState.Modified;
                    }
                    ctx.SaveChanges();
                    // As in updateImpResultat, a single multUpdate notice covers the whole list.
                    broadcastArr(arrId, dbObj.Resultat, dbChangeType.multUpdate, -1, string.Empty, -1, -1);
                    return true;
                }
            }
            catch (Exception e)
            {
                sendErrorMsg("SyraDor.SyraDor:updateMultResultat: " + e.ToString());
                return false;
            }
        }

        /// <summary>
        /// Same as updateMultResultat but without stamping: oppdatert and oppdatertAv are written
        /// exactly as the caller's objects hold them.
        /// </summary>
        public bool updateMultResultatNoStamp(List<Resultat> resultat, int arrId)
        {
            try
            {
                using (var ctx = new Ctx())
                {
                    foreach (Resultat res in resultat)
                    {
                        // Every column of each object is written as sent, so the caller must send
                        // full, current rows.
                        ctx.Resultat.Attach(res);
                        ctx.Entry(res).State = EntityState.Modified;
                    }
                    ctx.SaveChanges();
                    broadcastArr(arrId, dbObj.Resultat, dbChangeType.multUpdate, -1, string.Empty, -1, -1);
                    return true;
                }
            }
            catch (Exception e)
            {
                sendErrorMsg("SyraDor.SyraDor:updateMultResultatNoStamp: " + e.ToString());
                return false;
            }
        }

        /// <summary>
        /// Copies only the position, team, class and exercise fields from each sent object onto the
        /// stored row, leaving other columns such as scores as they are.
        /// </summary>
        public bool updateMultResultatPamManager(List<Resultat> resultat, int arrId, string client)
        {
            try
            {
                using (var ctx = new Ctx())
                {
                    foreach (Resultat res in resultat)
                    {

                        // Ids with no stored row are skipped silently, as in updateImpResultat.
                        if (ctx.Resultat.Any(p => p.Id == res.Id))
                        {
                            Resultat r = ctx.Resultat.First(p => p.Id == res.Id);
                            r.standplass = res.standplass;
                            r.startLagId = res.startLagId;
                            r.oppdatertAv = client;
                            r.oppdatert = DateTime.Now;
                            r.KlasseId = res.KlasseId;
                            r.MklasseId1 = res.MklasseId1;
                            r.MklasseId2 = res.MklasseId2;
                            // Unlike updateImpResultat, the exercise is overwritten even when a
                            // team slot is active.
                            r.OvelseDefId = res.OvelseDefId;
                        }
                    }
                    // Only the fields changed on tracked rows go into the UPDATE statements, and
                    // they are saved in one call.
                    ctx.SaveChanges();
                    broadcastArr(arrId, dbObj.Resultat, dbChangeType.multUpdate, -1, string.Empty, -1, -1);
                    return true;
                }
            }
            catch (Exception e)
            {
                // Failure is reported with the method name prefixed, and false is returned.
                sendErrorMsg("SyraDor.SyraDor:updateMultResultatPamManager: " + e.ToString());
                return false;
            }
        }
        #endregion


    }
}
