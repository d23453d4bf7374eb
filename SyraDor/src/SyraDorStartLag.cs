/*
 * Reads and changes StartLag and OvelseDef rows through an Entity Framework context. Each method
 * opens its own Ctx, runs one query or one set of changes, and disposes the context before
 * returning. Errors are not thrown: they are reported through sendErrorMsg, and the method returns
 * null, false or -1 instead. Methods that change StartLag rows and lack NoNotify in their name
 * call broadcastArr after SaveChanges, so the arrangement's listeners hear of the change; the
 * NoNotify variants only save. Lookups given an OvelseDef id first resolve it to that definition's
 * HovedOvelseId and then filter StartLag by arrangement and that id.
 */
namespace SyraDor
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel.DataAnnotations;
    using System.Data;
    using System.Linq;
    using System.ServiceModel;
    using Microsoft.EntityFrameworkCore;
    using WelveVio;
    using SyneTro;
    using Util;

    public partial class SyraDor : iSyraDor
    {
        public StartLag getStartLagById(int id)
        {
            try
            {
                using (Ctx ctx = new Ctx())
                {
                    // The Any check keeps First from throwing on an unknown id. A missing row and
                    // a failed query both come back as null, so callers cannot tell them apart.
                    if (ctx.StartLag.Any(p => p.Id == id) == false)
                    {
                        return null;
                    }
                    return ctx.StartLag.Where(p => p.Id == id).First();
                }
            } catch(Exception e)
            {
                sendErrorMsg("SyraDor.SyraDor:getStartLagById: " + e.ToString());
                return null;
            }
        }

        public List<StartLag> getStartLagByArrId(int id)
        {
            // An age of 0 switches off the date filter, so every StartLag of the arrangement is
            // returned.
            return getStartLagByArrId(id, 0);
        }

        /// <summary>
        /// startlagAge is in minutes. When it is nonzero, only rows whose dato is later than now
        /// minus that many minutes are kept. For example, with 30 at 12:00 the cutoff is 11:30.
        /// With -30 the cutoff moves into the future, to 12:30. Both branches sort by nr, then
        /// dato, then HovedOvelseId.
        /// </summary>
        List<StartLag> getStartLagByArrId(int id, int startlagAge)
        {
             try
            {
                using (Ctx ctx = new Ctx())
                {
                    if (startlagAge == 0)
                    {
                           return ctx.StartLag.Where(p => p.ArrangementId == id).OrderBy(v => v.nr).ThenBy(w => w.dato).ThenBy(x => x.HovedOvelseId).ToList();
                    } else
                    {
                        // DateTime.Now is local server time, taken when the query runs, so the
                        // cutoff is compared against dato as it is stored.
                        return ctx.StartLag.Where(p => p.ArrangementId == id && p.dato > DateTime.Now.AddMinutes(startlagAge * -1)).OrderBy(v => v.nr).ThenBy(w => w.dato).ThenBy(x => x.HovedOvelseId).ToList();
                    }
                }
            } catch (Exception e)
            {
                sendErrorMsg("SyraDor.SyraDor:getStartLagByStevneId: " + e.ToString());
                return null;
            }
        }

        public bool startLagExistByArrId(int id)
        {
            try
            {
                using (Ctx ctx = new Ctx())
                {
                    // Returns false both when the arrangement has no StartLag and when the query
                    // fails.
                    return ctx.StartLag.Any(p => p.ArrangementId == id);
                }
            } catch (Exception e)
            {
                sendErrorMsg("SyraDor.SyraDor:startLagExistByArrId: " + e.ToString());
                return false;
            }
        }

        public bool startLagExistByArrIdNr(int id, int nr)
        {
            try
            {
                using (Ctx ctx = new Ctx())
                {
                    // True only if one StartLag matches both the arrangement and the number nr.
                    return ctx.StartLag.Any(p => p.ArrangementId == id && p.nr == nr);
                }
            }
            catch (Exception e)
            {
                sendErrorMsg("SyraDor.SyraDor:startLagExistByArrIdNr: " + e.ToString());
                return false;
            }
        }

        public List<StartLag> getStartLagByArrIdHoId(int arrId, int hovedOvelseId)
        {
            try
            {
                using (Ctx ctx = new Ctx())
                {
                    // Unlike getStartLagByArrId, the sort here has no third key after nr and dato.
                    return ctx.StartLag.Where(p => p.ArrangementId == arrId && p.HovedOvelseId == hovedOvelseId).OrderBy(v => v.nr).ThenBy(w => w.dato).ToList();
                }
            } catch (Exception e)
            {
                sendErrorMsg("SyraDor.SyraDor:getStartLagByStevneIdHoId: " + e.ToString());
                return null;
            }
        }

        public List<StartLag> getStartLagByArrIdOvDefId(int arrId, int ovelseDefId)
        {
            try
            {
                using (Ctx ctx = new Ctx())
                {
                    // First throws when ovelseDefId is unknown, and the catch below turns that
                    // into null. Every OvelseDef that shares a HovedOvelseId gives the same list.
                    int hovedOvelseId = ctx.OvelseDef.Where(p => p.Id == ovelseDefId).First().HovedOvelseId;
                    return ctx.StartLag.Where(p => p.ArrangementId == arrId && p.HovedOvelseId == hovedOvelseId).OrderBy(v => v.nr).ThenBy(w => w.dato).ToList();
                }
            } catch(Exception e)
            {
                sendErrorMsg("SyraDor.SyraDor:getStartLagByArrIdOvDefId: " + e.ToString());
                return null;
            }
        }

        /// <summary>
        /// Collects StartLag rows of the same HovedOvelseId that could still take a participant. A
        /// row is dropped if it is avoidStartlagId, if avoidDeltId already has a Resultat in it, or
        /// if its Resultat count has reached standPlasser. For example, with standPlasser 6, a row
        /// holding 5 results is kept and one holding 6 is dropped. A standPlasser of 0 or less
        /// always gives an empty list.
        /// </summary>
        public List<StartLag> getStartLagAvailablePlace(int arrId, int ovelseDefId, int standPlasser, int avoidStartlagId, int avoidDeltId)
        {
            try
            {
                using (Ctx ctx = new Ctx())
                {
                    List<StartLag> result = new List<StartLag>();
                    int hovedOvelseId = ctx.OvelseDef.Where(p => p.Id == ovelseDefId).First().HovedOvelseId;
                    List<StartLag> sltmp = ctx.StartLag.Where(p => p.ArrangementId == arrId && p.HovedOvelseId == hovedOvelseId).ToList();
                    foreach (StartLag sl in sltmp)
                    {
                        if (sl.Id != avoidStartlagId)
                        {
                            // Each candidate costs up to two more Resultat queries, run one row at
                            // a time inside the loop.
                            if (ctx.Resultat.Any(p => p.startLagId == sl.Id && p.DeltakerId == avoidDeltId) == false)
                            {
                                if (ctx.Resultat.Count(p => p.startLagId == sl.Id) < standPlasser)
                                {
                                    result.Add(sl);
                                }
                            }
                        }
                    }
                    // Sorting happens in memory, after filtering, by nr then dato.
                    return result.OrderBy(v => v.nr).ThenBy(w => w.dato).ToList();
                }
            } catch (Exception e)
            {
                sendErrorMsg("SyraDor.SyraDor:getStartLagAvailablePlace: " + e.ToString());
                return null;
            }
        }

        public bool checkStartLagByHoId(int hoId)
        {
            try
            {
                using (Ctx ctx = new Ctx())
                {
                    // Checks StartLag rows across all arrangements, not just one, for any
                    // reference to the HovedOvelseId.
                    return ctx.StartLag.Any(p => p.HovedOvelseId == hoId);
                }
            } catch (Exception e)
            {
                sendErrorMsg("SyraDor.SyraDor:checkStartLagByHoId: " + e.ToString());
                return false;
            }
        }

        /// <summary>
        /// Saves through insertStartLagNoNotify, which writes the generated key into startLag.Id,
        /// and then announces the new row with that Id.
        /// </summary>
        public int insertStartLag(StartLag startLag)
        {
            try
            {
                int id = insertStartLagNoNotify(startLag);
                // The message text is nr, a dash, then the short date and short time of dato. Its
                // format follows the current culture.
                broadcastArr(startLag.ArrangementId, dbObj.StartLag, WelveVio.dbChangeType.ovelseInserted, startLag.Id, startLag.nr.ToString() + " - " + startLag.dato.ToShortDateString() + " " + startLag.dato.ToShortTimeString(), startLag.ArrangementId, startLag.HovedOvelseId);
                return id;
            }
            catch (Exception e)
            {
                sendErrorMsg("SyraDor.SyraDor:insertStartLag: " + e.ToString());
                return -1;
            }
        }

        /// <summary>
        /// Sets instanceId and inrxId on the caller's object, overwriting any values it already
        /// holds, before saving. After SaveChanges, startLag.Id holds the generated key.
        /// </summary>
        public int insertStartLagNoNotify(StartLag startLag)
        {
            try
            {
                using (Ctx ctx = new Ctx())
                {
                    // These values are generated on every call, so reusing one StartLag object for
                    // a second insert gives it new keys.
                    startLag.instanceId = global::Util.Util.GetUniqueKey(Globals.DbRecordInstanceIdLen);
                    startLag.inrxId = Guid.NewGuid().ToString();
                    ctx.StartLag.Add(startLag);
                    ctx.SaveChanges();
                    return startLag.Id;
                }
            }
            catch (Exception e)
            {
                sendErrorMsg("SyraDor.SyraDor:insertStartLagNoNotify: " + e.ToString());
                // By the time an exception arrives here, instanceId and inrxId may already have
                // been changed on the caller's object.
                return -1;
            }
        }

        /// <summary>
        /// Loads the tracked row and changes only dato and nr, so SaveChanges writes just those
        /// columns. Nothing is broadcast.
        /// </summary>
        public bool updateStartLagDateNoNotify(int id, DateTime date, int nr)
        {
            try
            {
                using (Ctx ctx = new Ctx())
                {
                    if (!ctx.StartLag.Any(p => p.Id == id))
                    {
                        return false;
                    }
                    StartLag startLag = ctx.StartLag.Where(p => p.Id == id).First();
                    startLag.dato = date;
                    startLag.nr = nr;
                    ctx.SaveChanges();
                    return true;
                }
            } catch (Exception e)
            {
                sendErrorMsg("SyraDor.SyraDor:updateStartLagDateNoNotify: " + e.ToString());
                return false;
            }
        }

        /// <summary>
        /// Attaches each caller object and marks it Modified, so every column is overwritten with
        /// the caller's values. Ids not found in the database are skipped without notice. The Any
        /// queries do not track entities, so Attach does not clash with them. A duplicate Id in the
        /// list, though, makes the second Attach throw, which ends in false with nothing saved.
        /// </summary>
        public bool updateMultStartLag(List<StartLag> startLag, int arrId)
        {
            try
            {
                using (Ctx ctx = new Ctx())
                {
                    foreach (StartLag sl in startLag)
                    {
                        if (ctx.StartLag.Any(p => p.Id == sl.Id))
                        {
                            ctx.StartLag.Attach(sl);
                            ctx.Entry(sl).State = EntityState.Modified;
                        }
                    }
                    // One SaveChanges writes every attached row together. The broadcast carries -1
                    // in place of a single id, since the change covers many rows.
                    ctx.SaveChanges();
                    broadcastArr(arrId, dbObj.StartLag, WelveVio.dbChangeType.ovelseUpdatedMultiple, -1, string.Empty, -1, -1);
                    return true;
                }
            } catch (Exception e)
            {
                sendErrorMsg("SyraDor.SyraDor:updateMultStartLag: " + e.ToString());
                return false;
            }
        }

        /// <summary>
        /// Copies only nr and dato from each caller object onto the row loaded from the database,
        /// so other columns keep their stored values. If the same Id appears twice, First returns
        /// the same tracked instance both times, and the later entry wins.
        /// </summary>
        public bool updateMultStartLagPamManager(List<StartLag> startLag, int arrId)
        {
            try
            {
                using (Ctx ctx = new Ctx())
                {
                    foreach (StartLag sl in startLag)
                    {
                        if (ctx.StartLag.Any(p => p.Id == sl.Id))
                        {
                            StartLag slFromDb = ctx.StartLag.Where(p => p.Id == sl.Id).First();
                            slFromDb.nr = sl.nr;
                            slFromDb.dato = sl.dato;
                            // The row is already tracked, so Attach changes nothing. Setting
                            // Modified marks every property for the update, but the values are the
                            // loaded ones apart from nr and dato.
                            ctx.StartLag.Attach(slFromDb);
                            ctx.Entry(slFromDb).State = EntityState.Modified;
                        }
                    }
                    ctx.SaveChanges();
                    // Unlike updateMultStartLag, this passes arrId as the sixth argument of the
                    // broadcast.
                    broadcastArr(arrId, dbObj.StartLag, WelveVio.dbChangeType.ovelseUpdatedMultiple, -1, string.Empty, arrId, -1);
                    return true;
                }
            } catch (Exception e)
            {
                sendErrorMsg("SyraDor.SyraDor:updateMultStartLagPamManager: " + e.ToString());
                return false;
            }
        }

        public bool updateStartLag(StartLag startLag)
        {
            try
            {
                using (Ctx ctx = new Ctx())
                {
                    // Returns false, with nothing saved, when the StartLag does not exist.
                    if (!ctx.StartLag.Any(p => p.Id == startLag.Id))
                    {
                        return false;
                    }
                    // Moving a StartLag to a different HovedOvelseId is refused once any Resultat
                    // points at it. The move is allowed while the StartLag has no results.
                    if (ctx.StartLag.Any(p => p.Id == startLag.Id && p.HovedOvelseId != startLag.HovedOvelseId))
                    {
                        if (ctx.Resultat.Any(p => p.startLagId == startLag.Id))
                        {
                            return false;
                        }
                    }
                    // The caller's object replaces every column of the stored row, including
                    // ArrangementId.
                    ctx.StartLag.Attach(startLag);
                    ctx.Entry(startLag).State = EntityState.Modified;
                    ctx.SaveChanges();
                    broadcastArr(startLag.ArrangementId, dbObj.StartLag, WelveVio.dbChangeType.ovelseUpdated, startLag.Id, startLag.nr.ToString() + " - " + startLag.dato.ToShortDateString() + " " + startLag.dato.ToShortTimeString(), startLag.ArrangementId, startLag.HovedOvelseId);
                    return true;
                }
            } catch (Exception e)
            {
                sendErrorMsg("SyraDor.SyraDor:updateStartLag: " + e.ToString());
                return false;
            }
        }

        /// <summary>
        /// If Resultat rows reference the StartLag, deletePam decides what happens. With true, they
        /// are removed in the same SaveChanges as the StartLag itself. With false, the call returns
        /// false and deletes nothing.
        /// </summary>
        public bool deleteStartLagNoNotify(int id, bool deletePam)
        {
            try
            {
                using (Ctx ctx = new Ctx())
                {
                    if (!ctx.StartLag.Any(p => p.Id == id))
                    {
                        return false;
                    }
                    if (ctx.Resultat.Any(p => p.startLagId == id))
                    {
                        if (deletePam)
                        {
                            // RemoveRange only marks the rows for removal. Nothing is deleted
                            // unless the later SaveChanges succeeds.
                            ctx.Resultat.RemoveRange(ctx.Resultat.Where(p => p.startLagId == id));
                        } else
                        {
                            return false;
                        }
                    }
                    int arrId = ctx.StartLag.Where(p => p.Id == id).First().ArrangementId;
                    ctx.StartLag.Remove(ctx.StartLag.Where(p => p.Id == id).First());
                    ctx.SaveChanges();
                    return true;
                }
            } catch (Exception e)
            {
                sendErrorMsg("SyraDor.SyraDor:deleteStartLagNoNotify: " + e.ToString());
                return false;
            }
        }

        /// <summary>
        /// Follows the same rules as deleteStartLagNoNotify and then broadcasts ovelseDeleted for
        /// the arrangement.
        /// </summary>
        public bool deleteStartLag(int id, bool deletePam)
        {
            try
            {
                using (Ctx ctx = new Ctx())
                {
                    if (!ctx.StartLag.Any(p => p.Id == id))
                    {
                        return false;
                    }
                    if (ctx.Resultat.Any(p => p.startLagId == id))
                    {
                        if (deletePam)
                        {
                            ctx.Resultat.RemoveRange(ctx.Resultat.Where(p => p.startLagId == id));
                        }
                        else
                        {
                            return false;
                        }
                    }
                    // The arrangement id has to be read before Remove and SaveChanges, because the
                    // row is gone afterward and the broadcast needs it.
                    int arrId = ctx.StartLag.Where(p => p.Id == id).First().ArrangementId;
                    ctx.StartLag.Remove(ctx.StartLag.Where(p => p.Id == id).First());
                    ctx.SaveChanges();
                    // The broadcast passes the deleted id with empty text and zeros for the last
                    // two values.
                    broadcastArr(arrId, dbObj.StartLag, WelveVio.dbChangeType.ovelseDeleted, id, String.Empty, 0, 0);
                    return true;
                }
            } catch (Exception e)
            {
                sendErrorMsg("SyraDor.SyraDor:deleteStartLag: " + e.ToString());
                return false;
            }
        }

        public List<OvelseDef> getOvelseDef()
        {
            try
            {
                using (Ctx ctx = new Ctx())
                {
                    // Returns every OvelseDef, ordered by sort and then by navn.
                    return ctx.OvelseDef.OrderBy(v => v.sort).ThenBy(v => v.navn).ToList();
                }
            } catch (Exception e)
            {
                sendErrorMsg("SyraDor.SyraDor:getOvelseDef: " + e.ToString());
                return null;
            }
        }

        public List<OvelseDef> getOvelseDefByNavn(string navn)
        {
            try
            {
                using (Ctx ctx = new Ctx())
                {
                    // An exact match on navn. Case and accent handling come from the database's
                    // comparison rules.
                    return ctx.OvelseDef.Where(p => p.navn == navn).OrderBy(v => v.sort).ThenBy(v => v.navn).ToList();
                }
            } catch (Exception e)
            {
                sendErrorMsg("SyraDor.SyraDor:getOvelseDefByNavn: " + e.ToString());
                return null;
            }
        }

        public List<OvelseDef> getOvelseDefByStevneId(int id)
        {
            try
            {
                using (Ctx ctx = new Ctx())
                {
                    List < OvelseDef > result = new List<OvelseDef>();
                    // getHovedOvelseByStevneId does its own lookup, and then one OvelseDef query
                    // runs for each HovedOvelse id. Sorting applies within each group only, and
                    // the groups follow the order that call returns.
                    foreach (int hoid in getHovedOvelseByStevneId(id).Select(p => p.Id).ToList())
                    {
                        result.AddRange(ctx.OvelseDef.Where(p => p.HovedOvelseId == hoid).OrderBy(v => v.sort).ThenBy(v => v.navn).ToList());

                    }
                    return result;
                }
            } catch (Exception e)
            {
                sendErrorMsg("SyraDor.SyraDor:getOvelseDefByStevneId: " + e.ToString());
                return null;
            }
        }

        public OvelseDef getOvelseDefById(int id)
        {
            try
            {
                using (Ctx ctx = new Ctx())
                {
                    // As with getStartLagById, both an unknown id and a failure give null.
                    if (!ctx.OvelseDef.Any(p => p.Id == id))
                    {
                        return null;
                    }
                    return ctx.OvelseDef.Where(p => p.Id == id).First();
                }
            }
            catch (Exception e)
            {
                sendErrorMsg("SyraDor.SyraDor:getOvelseDefById: " + e.ToString());
                return null;
            }
        }

        public List<OvelseDef> getOvelseDefByHovedOvId(int id)
        {
            try
            {
                using (Ctx ctx = new Ctx())
                {
                    // Returns an empty list when no definition uses that HovedOvelseId, and null
                    // only on error.
                    return ctx.OvelseDef.Where(p => p.HovedOvelseId == id).OrderBy(v => v.sort).ThenBy(v => v.navn).ToList();
                }
            } catch (Exception e)
            {
                sendErrorMsg("SyraDor.SyraDor:getOvelseDefByHovedOvId: " + e.ToString());
                return null;
            }
        }
    }
}
