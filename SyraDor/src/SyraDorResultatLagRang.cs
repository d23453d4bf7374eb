/*
 * Server-side create-free operations on Resultat rows: a client's full Resultat is saved, moved to
 * another start group or deleted, and the reads flatten results into ResultatViewRang or
 * ResultatViewLag rows for ranking and team lists. Each write saves first and only then notifies
 * clients, calling broadcastArr keyed by the Stevne's ArrangementId for the result and start
 * group, and broadcast keyed by the Stevne Id for teams (lag), with an int code and a team id in
 * the last two arguments. Every method opens its own Ctx and catches all exceptions, reports them
 * through sendErrorMsg and returns false or null, so failure reaches callers as a return value and
 * never as a throw. The team reads load matching Lag rows first and then filter results on the
 * first (lagId1) or second (lagId2) team slot.
 */
using System;
using System.Linq;
using System.Collections.Generic;
using System.ServiceModel;
using Microsoft.EntityFrameworkCore;
using SyneTro;
using WelveVio;


namespace SyraDor
{
    public partial class SyraDor : iSyraDor
    {
        /// <summary>
        /// Saves a whole Resultat sent by a client and notifies clients about the result and about
        /// each team slot whose membership appeared, disappeared or was present both before and
        /// after. Returns false when no row has the Id, when the Stevne is missing, or on any other
        /// exception.
        /// </summary>
        public bool updateResultat(Resultat resultat)
        {
            try
            {
                // lagGmlN is the code sent to clients for team slot N: -1 means nothing to send, 1
                // a team was added, 0 a team was removed, 2 a team was set both before and after.
                // lagIdN is the team id that goes with the code.
                Int32 lagId1 = -1;
                Int32 lagGml1 = -1;
                Int32 lagId2 = -1;
                Int32 lagGml2 = -1;

                // The stored row is read in its own context, which is disposed before the incoming
                // object is attached; EF Core refuses to attach a second instance with the same
                // key to a context that already tracks resDm.
                using (Ctx ctx = new Ctx())
                {
                    if (!ctx.Resultat.Any(p => p.Id == resultat.Id))
                    {
                        return false;
                    }
   
                    // check om skytter endrer lags! ta vare på ev. eksisterende lag til sletting, (eksisterer kun på ett resultat)
                    Resultat resDm = ctx.Resultat.First(p => p.Id == resultat.Id);
                    // Trace for slot 1: stored -1, incoming 7 gives code 1 with id 7; stored 7,
                    // incoming -1 gives code 0 with id 7; stored 7, incoming 9 or 7 again gives
                    // code 2 while lagId1 stays -1. Both -1 skips the block and leaves code -1, so
                    // nothing is sent. Values below -1 match no inner branch and also send
                    // nothing.
                    if (resDm.lagId1 != -1 || resultat.lagId1 != -1)
                    {
                        if (resDm.lagId1 == -1 && resultat.lagId1 > -1)
                        {
                            // nytt lag1
                            lagGml1 = 1;  // for å sende melding til klient
                            lagId1 = resultat.lagId1;
                        }
                        else if (resDm.lagId1 > -1 && resultat.lagId1 == -1)
                        {
                            // slettet lag1
                            lagGml1 = 0;
                            lagId1 = resDm.lagId1;
                        }
                        else if (resDm.lagId1 > -1 && resultat.lagId1 > -1)
                        {
                            // forskjellig lag1
                            lagGml1 = 2;
                        }
                    }
   
                    // Same classification for the second team slot, kept in lagGml2 and lagId2
                    // independently of slot 1, so both slots can produce a notice from one update.
                    if (resDm.lagId2 != -1 || resultat.lagId2 != -1)
                    {
                        if (resDm.lagId2 == -1 && resultat.lagId2 > -1)
                        {
                            // nytt lag2
                            lagGml2 = 1;  // for å sende melding til klient
                            lagId2 = resultat.lagId2;
                        }
                        else if (resDm.lagId2 > -1 && resultat.lagId2 == -1)
                        {
                            // slettet lag2
                            lagGml2 = 0;
                            lagId2 = resDm.lagId2;
                        }
                        else if (resDm.lagId2 > -1 && resultat.lagId2 > -1)
                        {
                            // forskjellig lag2
                            lagGml2 = 2;
                        }
                    }
                }

                // Attach plus Modified marks every column as changed, so the incoming object
                // overwrites the whole row; any field the client left at its default is written as
                // that default.
                using (Ctx db = new Ctx())
                {
                    // Loaded before the save; First throws if StevneId matches no Stevne, which
                    // goes to the catch before anything is written.
                    Stevne stevneDm = db.Stevne.First(p => p.Id == resultat.StevneId);
                    // The server clock stamps oppdatert, replacing whatever the client sent.
                    resultat.oppdatert = DateTime.Now;

                    db.Resultat.Attach(resultat);
                    db.Entry(resultat).State = EntityState.Modified;

                    // Clients are told only after the save succeeds. The result notice goes to the
                    // whole arrangement and carries startLagId as text, a fixed 1 and the
                    // DeltakerId.
                    db.SaveChanges();

                    // sende til clients
                    broadcastArr(stevneDm.ArrangementId, dbObj.Resultat, dbChangeType.modified,
                        resultat.Id, resultat.startLagId.ToString(), 1, resultat.DeltakerId);
                    
                    // Team notices go to the Stevne, not the arrangement. For code 2 the id
                    // argument is still -1, since none of the branches above assigned it in that
                    // case.
                    if (lagGml1 > -1)
                    {
                        broadcast(stevneDm.Id, dbObj.lag, dbChangeType.modified, resultat.Id, string.Empty, lagGml1, lagId1);
                    }
                    if (lagGml2 > -1)
                    {
                        broadcast(stevneDm.Id, dbObj.lag, dbChangeType.modified, resultat.Id, string.Empty, lagGml2, lagId2);
                    }

                    return true;
                }
            }
            catch (Exception ex)
            {
                // Any exception becomes false, including one thrown after SaveChanges, so a false
                // result does not prove the row is unchanged.
                sendErrorMsg("SyraDor.SyraDor:updateResultat: " + ex.ToString());
                return false;
            }
        }

        /// <summary>
        /// Saves a Resultat that moved to another start group and tells clients to drop it from the
        /// old start group and stand position (gmlStartLagId, gmlStandPlass) and add it at the new
        /// ones (startLagId, standplass). The caller must supply the old values; they are not read
        /// from the database. Returns false on any exception.
        /// </summary>
        public bool updateResultatEndreStartLag(Resultat resultat, int gmlStartLagId, int gmlStandPlass)
        {
            try
            {
                using (Ctx ctx = new Ctx())
                {
                    Stevne stevneDm = ctx.Stevne.First(p => p.Id == resultat.StevneId);
                    // There is no existence check: attaching as Modified issues an UPDATE of every
                    // column, and if no row has the Id, SaveChanges throws and the catch returns
                    // false. Unlike updateResultat, oppdatert is written exactly as the caller
                    // sent it.
                    ctx.Resultat.Attach(resultat);
                    ctx.Entry(resultat).State = EntityState.Modified;
                    ctx.SaveChanges();


                    // sende til clients
                    broadcastArr(stevneDm.ArrangementId, dbObj.Resultat, dbChangeType.modified,
                        resultat.Id, resultat.startLagId.ToString(), 1, resultat.DeltakerId);

                    // The removed notice is sent before the added notice, each with the start
                    // group in the second-to-last argument and the stand position in the last.
                    broadcastArr(stevneDm.ArrangementId, dbObj.startLag, dbChangeType.removed, 
                        resultat.Id, string.Empty, gmlStartLagId, gmlStandPlass);

                    broadcastArr(stevneDm.ArrangementId, dbObj.startLag, dbChangeType.added, 
                        resultat.Id, string.Empty, resultat.startLagId, resultat.standplass);

                    // Each team slot with a positive id gets a modified notice with code 1;
                    // nothing is compared with the stored row, so a 0 or -1 slot simply sends
                    // nothing.
                    if (resultat.lagId1 > 0)
                    {
                        broadcast(stevneDm.Id, dbObj.lag, dbChangeType.modified, 
                            resultat.Id, string.Empty, 1, resultat.lagId1);
                    }
                    if (resultat.lagId2 > 0)
                    {
                        broadcast(stevneDm.Id, dbObj.lag, dbChangeType.modified, 
                            resultat.Id, string.Empty, 1, resultat.lagId2);
                    }

                    return true;
                }
            }
            catch (Exception ex)
            {
                sendErrorMsg("SyraDor.SyraDor:updateResultatEndreStartLag: " + ex.ToString());
                return false;
            }
        }

        /// <summary>
        /// Deletes one result by id and notifies clients about the removal and about any team it
        /// belonged to. Returns false if the id is unknown or on any exception.
        /// </summary>
        public bool deleteResultat(int id)
        {
            try
            {
                using (Ctx ctx = new Ctx())
                {
                    Int32 lagId1 = -1;
                    Int32 lagId2 = -1;
                    Int32 standplass = -1;
                    if (!ctx.Resultat.Any(p => p.Id == id))
                    {
                        return false;
                    }

                    // Every field the notices need is read before Remove, since the broadcasts run
                    // after SaveChanges; each First here is a separate query against the same row.
                    lagId1 = ctx.Resultat.First(p => p.Id == id).lagId1;
                    lagId2 = ctx.Resultat.First(p => p.Id == id).lagId2;
                    standplass = ctx.Resultat.First(p => p.Id == id).standplass;
                    int stevneId = ctx.Resultat.First(p => p.Id == id).StevneId;

                    // til klienter
                    int startlagId = ctx.Resultat.First(p => p.Id == id).startLagId;
                    int resDelId = ctx.Resultat.First(p => p.Id == id).DeltakerId;

                    // First throws if the Stevne is missing, so in that case nothing is removed
                    // and false is returned.
                    Stevne stevneDm = ctx.Stevne.First(p => p.Id == stevneId);

                    ctx.Resultat.Remove(ctx.Resultat.First(p => p.Id == id));
                    ctx.SaveChanges();

                    // til clients
                    broadcastArr(stevneDm.ArrangementId, dbObj.Resultat, dbChangeType.removed,
                        id, startlagId.ToString(), standplass, resDelId);
                   
                    // The result notice carries the old start group as text, the stand position
                    // and the DeltakerId. Team notices use code 0 and go out only for positive
                    // team ids.
                    if (lagId1 > 0)
                    {
                        broadcast(stevneDm.Id, dbObj.lag, dbChangeType.removed, id, string.Empty,0,lagId1);
                    }
                    if (lagId2 > 0)
                    {
                        broadcast(stevneDm.Id, dbObj.lag, dbChangeType.removed, id, string.Empty, 0, lagId2);
                    }
                    return true;
                }
            }
            catch (Exception ex)
            {
                sendErrorMsg("SyraDor.SyraDor:deleteResultat: " + ex.ToString());
                return false;
            }
        }


        /// <summary>
        /// Returns the results of one exercise in a Stevne whose first team slot (lagId1) points to
        /// a Lag flagged mestNm with the given mix value and whose Mklasse1 is not named
        /// Globals.KlasseNone. Each result becomes one ResultatViewRang with scores, series sums,
        /// ix values and status flags copied, placement, medal and text fields left blank, and
        /// mKlasseId looked up from the team's MklasseId by a subquery.
        /// </summary>
        public List<ResultatViewRang> getResultatViewLagNmOvelse(int stevneId, int ovelseDefId, bool mix)
        {
            try
            {
                using (Ctx ctx = new Ctx())
                {
                    // Returning early keeps 'no results' (empty list) apart from an error (null).
                    // If results exist but no Lag matches, the Contains filter has no ids and the
                    // list is empty as well.
                    if (!ctx.Resultat.Any(p => p.StevneId == stevneId && p.OvelseDefId == ovelseDefId))
                    {
                        return new List<ResultatViewRang>();
                    }

                    // lag med stevneId, mestNm, mix
                    List<Lag> lagList = ctx.Lag.Where(p => p.StevneId == stevneId && p.mestNm == true &&
                        p.mix == mix).ToList();

                    // må mappes til en driftig struktur for å unngå ytterlige at-queries  
                    return ctx.Resultat.
                        Where(p => p.StevneId == stevneId && p.OvelseDefId == ovelseDefId &&
                                  lagList.Select(l => l.Id).Contains(p.lagId1) &&
                                 (!p.Mklasse1.navn.Equals(Globals.KlasseNone))).
                        Select(p => new ResultatViewRang
                        {
                            plassering = string.Empty,
                            totsum = p.totsum,
                            totinnertreff = p.totinnertreff,
                            sumr1 = p.sumr1, sumr2 = p.sumr2, sumr3 = p.sumr3, sumr4 = p.sumr4,
                            sumr5 = p.sumr5, sumr6 = p.sumr6, sumr7 = p.sumr7, sumr8 = p.sumr8,
                            sumr9 = p.sumr9, sumr10 = p.sumr10, sumr11 = p.sumr11, sumr12 = p.sumr12,
                            sumr13 = p.sumr13, sumr14 = p.sumr14, sumr15 = p.sumr15, sumr16 = p.sumr16,
                            ix1 = p.ix1, ix2 = p.ix2, ix3 = p.ix3, ix4 = p.ix4, ix5 = p.ix5, ix6 = p.ix6, ix7 = p.ix7, ix8 = p.ix8,
                            ix9 = p.ix9, ix10 = p.ix10, ix11 = p.ix11, ix12 = p.ix12, ix13 = p.ix13, ix14 = p.ix14, ix15 = p.ix15, ix16 = p.ix16,
                            lagId = p.lagId1,
                            statdnf = p.statdnf, statdns = p.statdns, statdsq = p.statdsq, statcomplete = p.statcomplete, statincomplete = p.statincomplete,
                            medal = false,
                            infoOpprFinText = string.Empty,
                            infoOmskText = string.Empty,
                            lagNavn = string.Empty,
                            mKlasseId = ctx.Lag.Where(l => l.Id == p.lagId1).Select(l => l.MklasseId).FirstOrDefault()
                        }).ToList();
                }
            }
            catch (Exception ex)
            {
                // The logged prefix reads getResultatViewLagNmAll, so logs for this method must be
                // searched under that text.
                sendErrorMsg("SyraDor.SyraDor:getResultatViewLagNmAll: " + ex.ToString());
                return null;
            }
        }

        /// <summary>
        /// Same as getResultatViewLagNmOvelse, except that the Lag rows must be flagged mestKm;
        /// results are still matched on lagId1 and filtered on Mklasse1.
        /// </summary>
        public List<ResultatViewRang> getResultatViewLagKmOvelse(int stevneId, int ovelseDefId, bool mix)
        {
            try
            {
                using (Ctx ctx = new Ctx())
                {
                    if (!ctx.Resultat.Any(p => p.StevneId == stevneId && p.OvelseDefId == ovelseDefId))
                    {
                        return new List<ResultatViewRang>();
                    }

                    // lag med stevneId, mestKm, mix
                    List<Lag> lagList = ctx.Lag.Where(p => p.StevneId == stevneId && p.mestKm == true &&
                        p.mix == mix).ToList();

                    // må mappes til en driftig struktur for å unngå ytterlige at-queries  
                    return ctx.Resultat.
                        Where(p => p.StevneId == stevneId && p.OvelseDefId == ovelseDefId &&
                                  lagList.Select(l => l.Id).Contains(p.lagId1) &&
                                 (!p.Mklasse1.navn.Equals(Globals.KlasseNone))).
                        Select(p => new ResultatViewRang
                        {
                            plassering = string.Empty,
                            totsum = p.totsum,
                            totinnertreff = p.totinnertreff,
                            sumr1 = p.sumr1, sumr2 = p.sumr2, sumr3 = p.sumr3, sumr4 = p.sumr4,
                            sumr5 = p.sumr5, sumr6 = p.sumr6, sumr7 = p.sumr7, sumr8 = p.sumr8,
                            sumr9 = p.sumr9, sumr10 = p.sumr10, sumr11 = p.sumr11, sumr12 = p.sumr12,
                            sumr13 = p.sumr13, sumr14 = p.sumr14, sumr15 = p.sumr15, sumr16 = p.sumr16,
                            ix1 = p.ix1, ix2 = p.ix2, ix3 = p.ix3, ix4 = p.ix4, ix5 = p.ix5, ix6 = p.ix6, ix7 = p.ix7, ix8 = p.ix8,
                            ix9 = p.ix9, ix10 = p.ix10, ix11 = p.ix11, ix12 = p.ix12, ix13 = p.ix13, ix14 = p.ix14, ix15 = p.ix15, ix16 = p.ix16,
                            lagId = p.lagId1,
                            statdnf = p.statdnf, statdns = p.statdns, statdsq = p.statdsq, statcomplete = p.statcomplete, statincomplete = p.statincomplete,
                            medal = false,
                            infoOpprFinText = string.Empty,
                            infoOmskText = string.Empty,
                            lagNavn = string.Empty,
                            mKlasseId = ctx.Lag.Where(l => l.Id == p.lagId1).Select(l => l.MklasseId).FirstOrDefault()
                        }).ToList();
                }
            }
            catch (Exception ex)
            {
                // The logged prefix reads getResultatViewLagKmAll, not the method name.
                sendErrorMsg("SyraDor.SyraDor:getResultatViewLagKmAll: " + ex.ToString());
                return null;
            }
        }

        /// <summary>
        /// Counterpart for the second team slot: Lag rows flagged mestDm with the given mix are
        /// matched against lagId2, Mklasse2 must not be named Globals.KlasseNone, and lagId and
        /// mKlasseId are taken from lagId2 and its team.
        /// </summary>
        public List<ResultatViewRang> getResultatViewLagDmOvelse(int stevneId, int ovelseDefId, bool mix)
        {
            try
            {
                using (Ctx ctx = new Ctx())
                {
                    if (!ctx.Resultat.Any(p => p.StevneId == stevneId && p.OvelseDefId == ovelseDefId))
                    {
                        return new List<ResultatViewRang>();
                    }

                    // lag med stevneId, mestDm, mix
                    List<Lag> lagList = ctx.Lag.Where(p => p.StevneId == stevneId && p.mestDm == true &&
                        p.mix == mix).ToList();

                    // må mappes til en driftig struktur for å unngå ytterlige at-queries  
                    return ctx.Resultat.
                        Where(p => p.StevneId == stevneId && p.OvelseDefId == ovelseDefId &&
                                  lagList.Select(l => l.Id).Contains(p.lagId2) &&
                                 (!p.Mklasse2.navn.Equals(Globals.KlasseNone))).
                        Select(p => new ResultatViewRang
                        {
                            plassering = string.Empty,
                            totsum = p.totsum,
                            totinnertreff = p.totinnertreff,
                            sumr1 = p.sumr1, sumr2 = p.sumr2, sumr3 = p.sumr3, sumr4 = p.sumr4,
                            sumr5 = p.sumr5, sumr6 = p.sumr6, sumr7 = p.sumr7, sumr8 = p.sumr8,
                            sumr9 = p.sumr9, sumr10 = p.sumr10, sumr11 = p.sumr11, sumr12 = p.sumr12,
                            sumr13 = p.sumr13, sumr14 = p.sumr14, sumr15 = p.sumr15, sumr16 = p.sumr16,
                            ix1 = p.ix1, ix2 = p.ix2, ix3 = p.ix3, ix4 = p.ix4, ix5 = p.ix5, ix6 = p.ix6, ix7 = p.ix7, ix8 = p.ix8,
                            ix9 = p.ix9, ix10 = p.ix10, ix11 = p.ix11, ix12 = p.ix12, ix13 = p.ix13, ix14 = p.ix14, ix15 = p.ix15, ix16 = p.ix16,
                            lagId = p.lagId2,
                            statdnf = p.statdnf, statdns = p.statdns, statdsq = p.statdsq, statcomplete = p.statcomplete, statincomplete = p.statincomplete,
                            medal = false,
                            infoOpprFinText = string.Empty,
                            infoOmskText = string.Empty,
                            lagNavn = string.Empty,
                            mKlasseId = ctx.Lag.Where(l => l.Id == p.lagId2).Select(l => l.MklasseId).FirstOrDefault()
                        }).ToList();
                }
            }
            catch (Exception ex)
            {
                // The logged prefix reads getResultatViewLagDmAll, not the method name.
                sendErrorMsg("SyraDor.SyraDor:getResultatViewLagDmAll: " + ex.ToString());
                return null;
            }
        }

        /// <summary>
        /// Lists every result of one exercise with a positive first team id, with the shooter's
        /// names, the Mklasse1 name as class and the totals, so a caller can group team members by
        /// lagId. No Lag flags are checked here. An exercise without such results gives an empty
        /// list, an exception gives null.
        /// </summary>
        public List<ResultatViewLag> getResultatViewLagDeltakere(int stevneId, int ovelseDefId)
        {
            try
            {
                using (Ctx ctx = new Ctx())
                {
                    return ctx.Resultat.
                                Where(p => p.StevneId == stevneId && p.OvelseDefId == ovelseDefId && p.lagId1 > 0).
                                Select(p => new ResultatViewLag
                                {
                                    lagId = p.lagId1,
                                    totsum = p.totsum,
                                    totinnertreff = p.totinnertreff,
                                    enavn = p.Deltaker.enavn,
                                    fnavn = p.Deltaker.fnavn,
                                    klasse = p.Mklasse1.navn
                                }).ToList();
                }
            }
            catch (Exception ex)
            {
                sendErrorMsg("SyraDor.SyraDor:getResultatViewLagDeltakere: " + ex.ToString());
                return null;
            }
        }
        /// <summary>
        /// Second-slot counterpart of getResultatViewLagDeltakere: filters on lagId2 greater than 0
        /// and takes lagId and the class name from lagId2 and Mklasse2.
        /// </summary>
        public List<ResultatViewLag> getResultatViewLagDmDeltakere(int stevneId, int ovelseDefId)
        {
            try
            {
                using (Ctx ctx = new Ctx())
                {
                    return ctx.Resultat.
                                Where(p => p.StevneId == stevneId && p.OvelseDefId == ovelseDefId && p.lagId2 > 0).
                                Select(p => new ResultatViewLag
                                {
                                    lagId = p.lagId2,
                                    totsum = p.totsum,
                                    totinnertreff = p.totinnertreff,
                                    enavn = p.Deltaker.enavn,
                                    fnavn = p.Deltaker.fnavn,
                                    klasse = p.Mklasse2.navn
                                }).ToList();
                }
            }
            catch (Exception ex)
            {
                sendErrorMsg("SyraDor.SyraDor:getResultatViewLagDmDeltakere: " + ex.ToString());
                return null;
            }
        }

        /// <summary>
        /// Flattens every result of a Stevne, across all exercises, into ranking rows, skipping
        /// results whose Klasse is named Globals.KlasseNone and results flagged statincomplete.
        /// Ranking fields start neutral (plassering empty, plasseringVal 1, premie, bestemPremie
        /// and totFinale 0, medal and omskyting false) for the caller to fill. lagId is 0 while
        /// both team slots are copied to lagDeltId1 and lagDeltId2, mKlasseId comes from
        /// MklasseId1, and sa2Id and pelnetiaId values come from Deltaker and Klubb. Returns null
        /// on any exception.
        /// </summary>
        public List<ResultatViewRang> getResultatViewAll(Int32 stevneId)
        {
            try
            {
                using (Ctx ctx = new Ctx())
                {
                    // må mappes til en driftig struktur for å unngå ytterlige at-queries  
                    return ctx.Resultat.
                        Where(p => p.StevneId == stevneId && (!p.Klasse.navn.Equals(Globals.KlasseNone)) && p.statincomplete == false).
                        Select(p => new ResultatViewRang
                        {
                            plassering = string.Empty,
                            plasseringVal = 1,
                            premie = 0,
                            totsum = p.totsum,
                            totinnertreff = p.totinnertreff,
                            sumr1 = p.sumr1, sumr2 = p.sumr2, sumr3 = p.sumr3, sumr4 = p.sumr4,
                            sumr5 = p.sumr5, sumr6 = p.sumr6, sumr7 = p.sumr7, sumr8 = p.sumr8,
                            sumr9 = p.sumr9, sumr10 = p.sumr10, sumr11 = p.sumr11, sumr12 = p.sumr12,
                            sumr13 = p.sumr13, sumr14 = p.sumr14, sumr15 = p.sumr15, sumr16 = p.sumr16,
                            ix1 = p.ix1, ix2 = p.ix2, ix3 = p.ix3, ix4 = p.ix4, ix5 = p.ix5, ix6 = p.ix6, ix7 = p.ix7, ix8 = p.ix8,
                            ix9 = p.ix9, ix10 = p.ix10, ix11 = p.ix11, ix12 = p.ix12, ix13 = p.ix13, ix14 = p.ix14, ix15 = p.ix15, ix16 = p.ix16,
                            klasseId = p.KlasseId,
                            mKlasseId = p.MklasseId1,
                            perTreffRangStr = p.perTreffRangStr,
                            enavn = p.Deltaker.enavn,
                            fnavn = p.Deltaker.fnavn,
                            klubbNavn = p.Klubb.navn,
                            statdnf = p.statdnf, statdns = p.statdns, statdsq = p.statdsq, dsqCause = p.dsqCause, statcomplete = p.statcomplete, statincomplete = p.statincomplete,
                            ovelseDefId = p.OvelseDefId,
                            deltId = p.DeltakerId,
                            klubbId = p.KlubbId,
                            ovelsenavn = p.OvelseDef.navn,
                            medal = false,
                            infoOpprFinText = string.Empty,
                            infoOmskText = string.Empty,
                            lagNavn = string.Empty,
                            bestemPremie = 0,
                            lagId = 0,
                            lagDeltId1 = p.lagId1,
                            lagDeltId2 = p.lagId2,
                            omskyting = false,
                            totFinale = 0,
                            totOmskyting = p.totOmskyting,
                            utenlStatsb = p.Deltaker.utenlStatsb,
                            sa2IdPerson = p.Deltaker.sa2Id,
                            sa2IdOrganization = p.Klubb.sa2Id,
                            pelnetiaIdPerson = p.Deltaker.pelnetiaId,
                            klassepremiering = p.Klasse.premiering
                        }).ToList();
                }
            }
            catch (Exception ex)
            {
                // An error returns null, whereas a Stevne with no matching results returns an
                // empty list.
                sendErrorMsg("SyraDor.SyraDor:getResultatViewAll: " + ex.ToString());
                return null;
            }
        }

        /// <summary>
        /// Same filter as getResultatViewAll narrowed to one exercise, with a smaller projection:
        /// ovelseDefId, klubbId, team ids, sa2Id and pelnetiaId values, ovelsenavn and
        /// klassepremiering are not copied, and plasseringVal, totFinale and bestemPremie are left
        /// unassigned here. Returns null on any exception.
        /// </summary>
        public List<ResultatViewRang> getResultatViewOvelse(Int32 stevneId, Int32 ovelseDefId)
        {
            try
            {
                using (Ctx ctx = new Ctx())
                {
                    // må mappes til en driftig struktur for å unngå ytterlige at-queries  
                    return ctx.Resultat.
                        Where(p => p.StevneId == stevneId &&
                                  p.OvelseDefId == ovelseDefId &&
                                  (!p.Klasse.navn.Equals(Globals.KlasseNone)) &&
                                  p.statincomplete == false).
                        Select(p => new ResultatViewRang
                        {
                            plassering = string.Empty,
                            premie = 0,
                            totsum = p.totsum,
                            totinnertreff = p.totinnertreff,
                            sumr1 = p.sumr1,
                            sumr2 = p.sumr2,
                            sumr3 = p.sumr3,
                            sumr4 = p.sumr4,
                            sumr5 = p.sumr5,
                            sumr6 = p.sumr6,
                            sumr7 = p.sumr7,
                            sumr8 = p.sumr8,
                            sumr9 = p.sumr9,
                            sumr10 = p.sumr10,
                            sumr11 = p.sumr11,
                            sumr12 = p.sumr12,
                            sumr13 = p.sumr13,
                            sumr14 = p.sumr14,
                            sumr15 = p.sumr15,
                            sumr16 = p.sumr16,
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
                            klasseId = p.KlasseId,
                            mKlasseId = p.MklasseId1,
                            perTreffRangStr = p.perTreffRangStr,
                            enavn = p.Deltaker.enavn,
                            fnavn = p.Deltaker.fnavn,
                            klubbNavn = (p.Klubb.navn),
                            omskyting = false,
                            totOmskyting = p.totOmskyting,
                            statdnf = p.statdnf, statdns = p.statdns, statdsq = p.statdsq, dsqCause = p.dsqCause, statcomplete = p.statcomplete, statincomplete = p.statincomplete,
                            medal = false,
                            infoOpprFinText = string.Empty,
                            infoOmskText = string.Empty,
                            lagNavn = string.Empty,
                            utenlStatsb = p.Deltaker.utenlStatsb,
                            deltId = p.DeltakerId
                        }).ToList();
                }
            }
            catch (Exception ex)
            {
                sendErrorMsg("SyraDor.SyraDor:getResultatViewOvelse: " + ex.ToString());
                return null;
            }
        }
    }
}
