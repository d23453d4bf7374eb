/*
 * Data access for Stevne and Resultat records, written as one part of the partial SyraDor service
 * class. Each method opens its own Ctx in a using block, runs one query or save, and disposes the
 * context before returning, so returned entities outlive the context that loaded them. Every
 * method catches exceptions, reports them through sendErrorMsg with its own name, and returns a
 * sentinel instead: null for lookups, false for checks, 0 or -1 for counts, or an error flag.
 * Inserts, updates, deletes and stevne moves call broadcast or broadcastArr only after SaveChanges
 * succeeds.
 */
using System;
using System.ServiceModel;
using System.Collections.Generic;
using System.Linq;
using WelveVio;
using SyneTro;
using Microsoft.EntityFrameworkCore;

namespace SyraDor
{
    public partial class SyraDor : iSyraDor
    {

        #region Stevne
        /// <summary>
        /// Counts the stevne rows under one arrangement. Both an empty match and a thrown exception
        /// give 0, so a caller cannot tell "none" from "query failed". For example, an arrangement
        /// with three stevner passes the Any check and returns 3.
        /// </summary>
        public int getStevneCountByArrId(int arrId)
        {
            try
            {
                using (Ctx _db = new Ctx())
                {
                    if (_db.Stevne.Any(p => p.ArrangementId == arrId))
                        return _db.Stevne.Where(p => p.ArrangementId == arrId).Count();
                    else
                        return 0;
                }
            }
            catch (Exception ex)
            {
                sendErrorMsg("SyraDor.SyraDor:getStevneCountByArrId: " + ex.ToString());
                return 0;
            }
        }

        /// <summary>
        /// Existence test on the primary key. A database failure also returns false, so false does
        /// not prove the row is absent.
        /// </summary>
        public bool checkStevneById(int id)
        {
            try
            {
                using (Ctx _db = new Ctx())
                {
                    if (_db.Stevne.Any(p => p.Id == id))
                        return (true);
                    else
                        return (false);
                }
            }
            catch (Exception ex)
            {
                sendErrorMsg("SyraDor.SyraDor:checkStevneById: " + ex.ToString());
                return false;
            }
        }

        /// <summary>
        /// The instance id and the velnonix id are set here, overwriting any values the caller put
        /// in. Returns the new database Id, or -1 if the save failed, in which case no broadcast is
        /// sent.
        /// </summary>
        public int insertStevne(Stevne stevne)
        {
            try
            {
                // The new context starts with no tracked entities, so Add marks the caller's
                // object, and only that object, as a new row.
                using (Ctx _db = new Ctx())
                {
                    stevne.instanceId = Util.Util.GetUniqueKey(WelveVio.Globals.DbRecordInstanceIdLen);
                    stevne.inrxId = System.Guid.NewGuid().ToString();
                    // SaveChanges writes the database-generated key back into stevne.Id, which the
                    // broadcast and the return value both read.
                    _db.Stevne.Add(stevne);
                    _db.SaveChanges();
                    // The broadcast sends the new Id and the name. The leading -1 and trailing
                    // zeros match the values the update and delete broadcasts pass.
                    broadcast(-1, dbObj.Stevne, dbChangeType.Insert, stevne.Id, stevne.navn, 0, 0);
                    return stevne.Id;
                }
            }
            catch (Exception ex)
            {
                sendErrorMsg("SyraDor.SyraDor:insertStevne: " + ex.ToString());
                return -1;
            }

        }

        /// <summary>
        /// Overwrites an existing stevne with the caller's object. It returns false without writing
        /// when no row has that Id, and also on any exception.
        /// </summary>
        public bool updateStevne(Stevne stevne)
        {
            try
            {
                using (Ctx _db = new Ctx())
                {
                    // Any does not load an entity, so nothing with this key is tracked yet and the
                    // Attach below does not clash with an existing instance.
                    if (!_db.Stevne.Any(p => p.Id == stevne.Id))
                    {
                        return false;
                    }

                    _db.Stevne.Attach(stevne);
                    // Setting the state to Modified marks every mapped property as changed, so the
                    // whole row is replaced with the caller's values. This includes instanceId and
                    // inrxId, which must therefore be carried over from the stored record.
                    _db.Entry(stevne).State = EntityState.Modified;
                    _db.SaveChanges();
                    broadcast(-1, dbObj.Stevne, dbChangeType.Update, stevne.Id, stevne.navn, 0, 0);

                    return true;
                }
            }
            catch (Exception ex)
            {
                sendErrorMsg("SyraDor.SyraDor:updateStevne: " + ex.ToString());
                return false;
            }
        }

        /// <summary>
        /// Deletes by key and returns false when the key is missing. The row is first loaded with
        /// First so the context tracks it, because Remove needs a tracked entity.
        /// </summary>
        public bool deleteStevne(int id)
        {
            try
            {
                using (Ctx _db = new Ctx())
                {
                    if (!_db.Stevne.Any(p => p.Id == id))
                        return false;

                    _db.Stevne.Remove(_db.Stevne.First(p => p.Id == id));
                    _db.SaveChanges();
                    // The name slot is sent empty because the removed entity's navn is not read
                    // before the broadcast.
                    broadcast(-1, dbObj.Stevne, dbChangeType.Delete, id, string.Empty, 0, 0);
                    return true;
                }
            }
            catch (Exception ex)
            {
                sendErrorMsg("SyraDor.SyraDor:deleteStevne: " + ex.ToString());
                return false;
            }
        }

        #endregion Stevne

        #region Resultat

        /// <summary>
        /// Returns every result row, sorted by start team and then by stand position. For example,
        /// rows with (startLagId, standplass) of (2,3), (1,5) and (1,2) come back as (1,2), (1,5),
        /// (2,3). An empty table gives an empty list, while null means the query failed.
        /// </summary>
        public List<SyneTro.Resultat> getResultat()
        {
            try
            {
                using (Ctx _db = new Ctx())
                {
                    return _db.Resultat.OrderBy(v => v.startLagId).ThenBy(w => w.standplass).ToList();
                }
            }
            catch (Exception ex)
            {
                sendErrorMsg("SyraDor.SyraDor:getResultat: " + ex.ToString());
                return null;
            }
        }

        /// <summary>
        /// Returns the rows of one stevne in no set order. The list is empty when none match and
        /// null on error.
        /// </summary>
        public List<SyneTro.Resultat> getResultatByStevneId(int stevneId)
        {
            try
            {
                using (Ctx _db = new Ctx())
                {
                    return _db.Resultat.Where(p => p.StevneId == stevneId).ToList();
                }
            }
            catch (Exception ex)
            {
                sendErrorMsg("SyraDor.SyraDor:getResultatByStevneId: " + ex.ToString());
                return null;
            }
        }

        /// <summary>
        /// Returns the row with this key, or null when it is missing or the query fails.
        /// </summary>
        public SyneTro.Resultat getResultatById(int id)
        {
            try
            { 
                using (Ctx _db = new Ctx())
                {
                    if (_db.Resultat.Any(p => p.Id == id))
                        return _db.Resultat.First(p => p.Id == id);
                    else
                        return null;
                }
            }
            catch (Exception ex)
            {
                sendErrorMsg("SyraDor.SyraDor:getResultatById: " + ex.ToString());
                return null;
            }
        }

        /// <summary>
        /// Filters through the Stevne navigation, so the query joins each result to its stevne and
        /// keeps the rows whose stevne belongs to the given arrangement.
        /// </summary>
        public List<SyneTro.Resultat> getResultatByArrId(int arrId)
        {
            try
            {
                using (Ctx _db = new Ctx())
                {
                    return _db.Resultat.Where(p => p.Stevne.ArrangementId == arrId).ToList();
                }
            }
            catch (Exception ex)
            {
                sendErrorMsg("SyraDor.SyraDor:getResultatByArrId: " + ex.ToString());
                return null;
            }
        }

        /// <summary>
        /// Matches on the velnonix id, a GUID string set in insertStevne, instead of the numeric
        /// key. The ranking fields are flattened into each row for live-update clients.
        /// </summary>
        public List<ResultatViewForLiveUpdate> getResultatByStevneInrxId(string stevneInrxId)
        {
            try
            {
                using (Ctx _db = new Ctx())
                {
                    // The projection is translated into a single query joining OvelseDef and
                    // HovedOvelse. Each row carries the full Resultat entity next to the two
                    // copied ranking values.
                    return _db.Resultat.Where(p => p.Stevne.inrxId.Equals(stevneInrxId)).Select(p => 
                    new ResultatViewForLiveUpdate {
                        resultat = p,
                        seriePerRang = p.OvelseDef.seriePerRang,
                        rangeringId = p.OvelseDef.HovedOvelse.RangeringId
                    }).ToList();
                }
            }
            catch (Exception ex)
            {
                sendErrorMsg("SyraDor.SyraDor:getResultatByStevneInrxId: " + ex.ToString());
                return null;
            }
        }

        /// <summary>
        /// Looks up the result for one stevne, participant and exercise definition. If several rows
        /// share all three keys, First takes whichever row the database yields first, because no
        /// order is given.
        /// </summary>
        public SyneTro.Resultat getResultatByFkId(int stevneId, int deltakerId, int ovelseDefId)
        {
            try
            { 
                using (Ctx _db = new Ctx())
                {
                    if (_db.Resultat.Any(p => p.StevneId == stevneId && p.DeltakerId == deltakerId && p.OvelseDefId == ovelseDefId))        // det finnes check-records med samme verdi
                        return _db.Resultat.First(p => p.StevneId == stevneId && p.DeltakerId == deltakerId && p.OvelseDefId == ovelseDefId);
                    else
                        return null;
                }
            }
            catch (Exception ex)
            {
                sendErrorMsg("SyraDor.SyraDor:getResultatByFkId: " + ex.ToString());
                return null;
            }
        }

        /// <summary>
        /// Reports whether the participant already has any result in the stevne, whatever the
        /// exercise.
        /// </summary>
        public bool checkResultatByStevneDeltaker(int stevneId, int deltakerId)
        {
            try
            {
                using (Ctx _db = new Ctx())
                {
                    return _db.Resultat.Any(p => p.StevneId == stevneId && p.DeltakerId == deltakerId);
                }
            }
            catch (Exception ex)
            {
                sendErrorMsg("SyraDor.SyraDor:checkResultatByStevneDeltaker: " + ex.ToString());
                return false;
            }
        }

        /// <summary>
        /// Same test as getResultatByFkId, but it returns only whether a row exists, not the row
        /// itself.
        /// </summary>
        public bool checkResultatByStevneDeltakerOvelseDef(int stevneId, int deltakerId, int ovelseDefId)
        {
            try
            {
                using (Ctx _db = new Ctx())
                {
                    return _db.Resultat.Any(p => p.StevneId == stevneId && p.DeltakerId == deltakerId && p.OvelseDefId == ovelseDefId);
                }
            }
            catch (Exception ex)
            {
                sendErrorMsg("SyraDor.SyraDor:checkResultatByStevneDeltakerOvelseDef: " + ex.ToString());
                return false;
            }
        }

        /// <summary>
        /// Reports whether the participant already has a row in this stevne tied to this start
        /// team.
        /// </summary>
        public bool checkResultatByStevneDeltakerStartLag(int stevneId, int deltakerId, int startLagId)
        {
            try
            {
                using (Ctx _db = new Ctx())
                {
                    return _db.Resultat.Any(p => p.StevneId == stevneId && p.DeltakerId == deltakerId && p.startLagId == startLagId);
                }
            }
            catch (Exception ex)
            {
                sendErrorMsg("SyraDor.SyraDor:checkResultatByStevneDeltakerStartLag: " + ex.ToString());
                return false;
            }
        }

        /// <summary>
        /// Reports whether any result uses this exercise definition, across all stevner.
        /// </summary>
        public bool checkResultatByOvelseDef(int ovelseDefId)
        {
            try
            {
                using (Ctx _db = new Ctx())
                {
                    return _db.Resultat.Any(p => p.OvelseDefId == ovelseDefId);
                }
            }
            catch (Exception ex)
            {
                sendErrorMsg("SyraDor.SyraDor:checkResultatByOvelseDef: " + ex.ToString());
                return false;
            }
        }

        /// <summary>
        /// Matches through OvelseDef, so a result counts when its exercise definition belongs to
        /// the given main exercise.
        /// </summary>
        public bool checkResultatByHovedOvelse(int hovedOvelseId)
        {
            try
            {
                using (Ctx _db = new Ctx())
                {
                    return _db.Resultat.Any(p => p.OvelseDef.HovedOvelseId == hovedOvelseId);
                }
            }
            catch (Exception ex)
            {
                sendErrorMsg("SyraDor.SyraDor:checkResultatByHovedOvelse: " + ex.ToString());
                return false;
            }
        }

        /// <summary>
        /// Reports whether any result in the stevne has the mestNm flag set. The DM and KM variants
        /// below do the same for mestDm and mestKm.
        /// </summary>
        public bool checkResultatByStevneNM(int stevneId)
        {
            try
            {
                using (Ctx _db = new Ctx())
                {
                    return _db.Resultat.Any(p => p.StevneId == stevneId && p.mestNm);
                }
            }
            catch (Exception ex)
            {
                sendErrorMsg("SyraDor.SyraDor:checkResultatByStevneNM: " + ex.ToString());
                return false;
            }
        }

        public bool checkResultatByStevneDM(int stevneId)
        {
            try
            {
                using (Ctx _db = new Ctx())
                {
                    return _db.Resultat.Any(p => p.StevneId == stevneId && p.mestDm);
                }
            }
            catch (Exception ex)
            {
                sendErrorMsg("SyraDor.SyraDor:checkResultatByStevneDM: " + ex.ToString());
                return false;
            }
        }

        public bool checkResultatByStevneKM(int stevneId)
        {
            try
            {
                using (Ctx _db = new Ctx())
                {
                    return _db.Resultat.Any(p => p.StevneId == stevneId && p.mestKm);
                }
            }
            catch (Exception ex)
            {
                sendErrorMsg("SyraDor.SyraDor:checkResultatByStevneKM: " + ex.ToString());
                return false;
            }
        }

        /// <summary>
        /// Counts the results that point at this team through lagId1. It returns -1 on error, so a
        /// failure is not mistaken for an empty team.
        /// </summary>
        public int checkResultatDeltLag1(int lagId1)
        {
            try
            {
                using (Ctx _db = new Ctx())
                {
                    return _db.Resultat.Where(p => p.lagId1 == lagId1).Count();
                }
            }
            catch (Exception ex)
            {
                sendErrorMsg("SyraDor.SyraDor:checkResultatDeltLag1: " + ex.ToString());
                return -1;
            }
        }

        /// <summary>
        /// Same as checkResultatDeltLag1, but counts through the lagId2 column.
        /// </summary>
        public int checkResultatDeltLag2(int lagId2)
        {
            try
            {
                using (Ctx _db = new Ctx())
                {
                    return _db.Resultat.Where(p => p.lagId2 == lagId2).Count();
                }
            }
            catch (Exception ex)
            {
                sendErrorMsg("SyraDor.SyraDor:checkResultatDeltLag2: " + ex.ToString());
                return -1;
            }
        }

        /// <summary>
        /// Returns true while the team's lagId1 count is strictly below Globals.MaxLagDelt, so a
        /// team already at the limit answers false. An error also answers false, which refuses room
        /// rather than granting it.
        /// </summary>
        public bool checkResultatAntDeltLag1(int lagId1)
        {
            try
            {
                using (Ctx _db = new Ctx())
                {
                    return (_db.Resultat.Where(p => p.lagId1 == lagId1).Count() < Globals.MaxLagDelt);
                }
            }
            catch (Exception ex)
            {
                sendErrorMsg("SyraDor.SyraDor:checkResultatAntDeltLag1: " + ex.ToString());
                return false;
            }
        }

        /// <summary>
        /// Same limit test as checkResultatAntDeltLag1, applied to the lagId2 column.
        /// </summary>
        public bool checkResultatAntDeltLag2(int lagId2)
        {
            try
            {
                using (Ctx _db = new Ctx())
                {
                    return (_db.Resultat.Where(p => p.lagId2 == lagId2).Count() < Globals.MaxLagDelt);
                }
            }
            catch (Exception ex)
            {
                sendErrorMsg("SyraDor.SyraDor:checkResultatAntDeltLag2: " + ex.ToString());
                return false;
            }
        }


        /// <summary>
        /// Returns the highest totsum for one exercise in one stevne, or -1 when there are no rows
        /// or the query fails. For example, totsums of 95, 98 and 97 give 98.
        /// </summary>
        public int getResultatMaxValByStevneOvelseId(int stevneId, int ovelseDefId)
        {
            try
            {
                using (Ctx _db = new Ctx())
                {
                    // Max over an empty set of non-nullable ints throws. This guard returns -1
                    // directly instead of relying on the exception path and its error report.
                    if (_db.Resultat.Any(p => p.StevneId == stevneId && p.OvelseDefId == ovelseDefId))
                        return _db.Resultat.Where(p => p.StevneId == stevneId && p.OvelseDefId == ovelseDefId).Max(p => p.totsum);
                    else
                        return -1;
                }
            }
            catch (Exception ex)
            {
                sendErrorMsg("SyraDor.SyraDor:getMaxResValByStevneOvelseId: " + ex.ToString());
                return -1;
            }
        }

        /// <summary>
        /// Lists a start team's results in stand order. The list is empty for an unknown team and
        /// null on error.
        /// </summary>
        public List<SyneTro.Resultat> getResultatByStartLag(int startLagId)
        {
            try
            {
                using (Ctx _db = new Ctx())
                {
                    return _db.Resultat.Where(p => p.startLagId == startLagId).OrderBy(p => p.standplass).ToList();
                }
            }
            catch (Exception ex)
            {
                sendErrorMsg("SyraDor.SyraDor:getResultatByStartLag: " + ex.ToString());
                return null;
            }
        }

        /// <summary>
        /// Decides whether a result may be moved to another stevne within the given arrangement.
        /// The arrangement comes from the caller, not from the result.
        /// </summary>
        public bool changeStevnePreCheck(int id, int arrId)
        {
            try
            {
                using (Ctx _db = new Ctx())
                {
                    // First throws when the id is missing, and the catch then returns false after
                    // reporting the error.
                    Resultat resultat = _db.Resultat.First(p => p.Id == id);

                    // endre stevne ikke lov naar lag er aktivt
                    if (resultat.lag1active || resultat.lag2active)
                        return false;

                    // endre stevne ikke lov naar kun et stevne 
                    if (_db.Stevne.Where(p => p.ArrangementId == arrId).Count() <= 1)
                        return false;

                    // Reached only when neither team is active and the arrangement has at least
                    // two stevner. With a single stevne there is nowhere to move to, so the count
                    // check above returns false.
                    return true;
                }
            }
            catch (Exception ex)
            {
                sendErrorMsg("SyraDor.SyraDor:changeStevnePreCheck: " + ex.ToString());
                return false;
            }
        }

        /// <summary>
        /// Moves one result to another stevne and reports any rule that blocks the move. All issue
        /// flags are evaluated before deciding, so the caller sees every blocking reason at once.
        /// </summary>
        public ResultatViewSwitchStevneResult changeStevneForResultat(int id, int newStevneId)
        {
            ResultatViewSwitchStevneResult rVSSR = new ResultatViewSwitchStevneResult();

            try
            {
                using (Ctx _db = new Ctx())
                {
                    // These First calls throw if the result or the target stevne is missing, which
                    // lands in the catch and sets error.
                    Resultat resultat = _db.Resultat.First(p => p.Id == id);
                    Stevne stevne = _db.Stevne.First(p => p.Id == resultat.StevneId);
                    Stevne newStevne = _db.Stevne.First(p => p.Id == newStevneId);

                    // sjekk nm/dm/km utfordring
                    if (resultat.mestKm && !newStevne.mestKm)
                        rVSSR.kmIssue = true;
                    // A championship flag only causes an issue when the result has it and the
                    // target stevne lacks it. For example, mestDm true on the result and false on
                    // newStevne sets dmIssue.
                    if (resultat.mestDm && !newStevne.mestDm)
                        rVSSR.dmIssue = true;
                    if (resultat.mestNm && !newStevne.mestNm)
                        rVSSR.nmIssue = true;

                    // sjekk om ovelse eksisterer paa nytt stevne
                    if (_db.Resultat.Any(p => p.StevneId == newStevne.Id && p.DeltakerId == resultat.DeltakerId && p.OvelseDefId == resultat.OvelseDefId))
                        rVSSR.ovelseIssue = true;

                    // Returning here leaves the database untouched, with at least one issue flag
                    // true.
                    if (rVSSR.kmIssue || rVSSR.dmIssue || rVSSR.nmIssue || rVSSR.ovelseIssue)
                        return rVSSR;

                    // The result was loaded by this context and is tracked, so changing StevneId
                    // and saving updates only that column.
                    resultat.StevneId = newStevne.Id;
                    _db.SaveChanges();

                    // The broadcast goes to the target stevne's arrangement and carries the start
                    // team id as text together with the new stevne's nifId.
                    broadcastArr(newStevne.ArrangementId, dbObj.Resultat, dbChangeType.Update, resultat.Id, resultat.startLagId.ToString(), 2, newStevne.nifId);


                    return rVSSR;
                }
            }
            catch (Exception ex)
            {
                sendErrorMsg("SyraDor.SyraDor:changeStevneForResultat: " + ex.ToString());
                // The error flag is set alongside any issue flags already raised before the
                // exception.
                rVSSR.error = true;
                return rVSSR;
            }
        }
        /// <summary>
        /// Builds flat rows for a start team's result table in one joined query, pulling
        /// participant and club names and the exercise definition's limits next to the scores. Rows
        /// are sorted by stand position after projection, and null means the query failed.
        /// </summary>
        public List<SyneTro.ResultatViewResTableStartLag> getResultatViewResTableByStartLag(int startLagId)
        {
            try
            {
                using (Ctx _db = new Ctx())
                {
                            // Only the listed columns are read, so the full entities behind
                            // Deltaker, Klubb and OvelseDef are never loaded.
                            return _db.Resultat.Where(p => p.startLagId == startLagId).Select(p => new SyneTro.ResultatViewResTableStartLag
                                {
                                    Id = p.Id,
                                    rangId = p.OvelseDef.HovedOvelse.RangeringId,
                                    standplass = p.standplass,
                                    fnavn = p.Deltaker.fnavn,
                                    enavn = p.Deltaker.enavn,
                                    klubbNavn = p.Klubb.navn,
                                    ovelseNavn = p.OvelseDef.navn,
                                    serierpdelovelse1 = p.OvelseDef.serierpdelovelse1,
                                    serierpdelovelse2 = p.OvelseDef.serierpdelovelse2,
                                    serierpdelovelse3 = p.OvelseDef.serierpdelovelse3,
                                    serierpdelovelse4 = p.OvelseDef.serierpdelovelse4,
                                    serierpdelovelse5 = p.OvelseDef.serierpdelovelse5,
                                    serierpdelovelse6 = p.OvelseDef.serierpdelovelse6,
                                    serierpdelovelse7 = p.OvelseDef.serierpdelovelse7,
                                    serierpdelovelse8 = p.OvelseDef.serierpdelovelse8,
                                    delsumDelOvelse1 = p.delsumDelOvelse1,
                                    delsumDelOvelse2 = p.delsumDelOvelse2,
                                    delsumDelOvelse3 = p.delsumDelOvelse3,
                                    delsumDelOvelse4 = p.delsumDelOvelse4,
                                    delsumDelOvelse5 = p.delsumDelOvelse5,
                                    delsumDelOvelse6 = p.delsumDelOvelse6,
                                    delsumDelOvelse7 = p.delsumDelOvelse7,
                                    delsumDelOvelse8 = p.delsumDelOvelse8,
                                    innertreffDelOvelse1 = p.innertreffDelOvelse1,
                                    innertreffDelOvelse2 = p.innertreffDelOvelse2,
                                    innertreffDelOvelse3 = p.innertreffDelOvelse3,
                                    innertreffDelOvelse4 = p.innertreffDelOvelse4,
                                    innertreffDelOvelse5 = p.innertreffDelOvelse5,
                                    innertreffDelOvelse6 = p.innertreffDelOvelse6,
                                    innertreffDelOvelse7 = p.innertreffDelOvelse7,
                                    innertreffDelOvelse8 = p.innertreffDelOvelse8,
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
                                    totinnertreff = p.totinnertreff,
                                    totsum = p.totsum,
                                    seriePerRang = p.OvelseDef.seriePerRang,
                                    skuddPerSerie = p.OvelseDef.skuddpserie,
                                    maxPerSerie = p.OvelseDef.maxPerSerie,
                                    maxTotalt = p.OvelseDef.maxTotalt
                                }).OrderBy(p => p.standplass).ToList();
                }
            }
            catch (Exception ex)
            {
                sendErrorMsg("SyraDor.SyraDor:getResultatViewResTableByStartLag: " + ex.ToString());
                return null;
            }
        }        
        #endregion Resultat



    }
}
