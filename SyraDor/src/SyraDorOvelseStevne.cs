/*
 * Reads and writes exercise definitions (OvelseDef), main exercises (HovedOvelse) and competitions
 * (Stevne) through Entity Framework Core. Each method opens its own short-lived Ctx, runs one or a
 * few LINQ queries, and disposes the context before returning, so returned entities are no longer
 * tracked. Insert, update and delete call SaveChanges first and only then broadcast a change
 * notification carrying the entity id and name. Every method catches any exception, sends its text
 * to sendErrorMsg and returns a fallback value. That fallback is null, false, 0, -1 or an empty
 * list depending on the method, so callers must handle it.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Microsoft.EntityFrameworkCore;

using SyneTro;
using WelveVio;

namespace SyraDor
{
    /* Coding style
     *
     *  Constants:                          ALL_UPPER_CASE
     *  class, enum                         PascalCase
     *  non-public fields:                  camelCase
     *  Enum values                         PascalCase                          
     */
    public partial class SyraDor : iSyraDor
    {
        #region getOvelseDef

        /// <summary>
        /// Returns the definitions under hovedOvId that have at least one Resultat in the
        /// competition, sorted by sort, then navn. It returns an empty list when nothing matches
        /// and null on an exception. Example: results of competition 5 use definitions 3, 7 and 9,
        /// and only 3 and 9 belong to main exercise 2, so the result is [3, 9] in sort order.
        /// </summary>
        public List<OvelseDef> getOvelseDefByStevneIdHovedOvId(int stevneId, int hovedOvId)
        {
            try
            {
                using (Ctx ctx = new Ctx())
                {
                    // Joins through the OvelseDef navigation so that a competition with results
                    // only in other main exercises returns early without the two-step query below.
                    if (!ctx.Resultat.Any(p => p.StevneId == stevneId && p.OvelseDef.HovedOvelseId == hovedOvId))
                    {
                        return new List<OvelseDef>();
                    }
                    // This id list covers every main exercise in the competition; the hovedOvId
                    // filter is applied in the next query.
                    List<int> distOvelseDef = ctx.Resultat.Where(p => p.StevneId == stevneId).Select(s => s.OvelseDefId).Distinct().ToList();
                    // EF Core translates Contains on the in-memory id list into an IN clause, so
                    // the list size sets the size of the SQL.
                    return ctx.OvelseDef.Where(p => p.HovedOvelseId == hovedOvId && distOvelseDef.Contains(p.Id)).OrderBy(v => v.sort).ThenBy(v => v.navn).ToList();
                }
            }
            catch (Exception ex)
            {
                sendErrorMsg("SyraDor.SyraDor:getOvelseDefByStevneIdHovedOvId: " + ex.ToString());
                return null;
            }
        }

        /// <summary>
        /// True only when one row has both the given id and the given main exercise. An exception
        /// also yields false, so callers cannot tell a database error from a mismatch.
        /// </summary>
        public bool checkOvelseDefByHovedOvId(int id, int hovedOvelseId)
        {
            try
            {
                using (Ctx ctx = new Ctx())
                {
                    return ctx.OvelseDef.Any(p => p.Id == id && p.HovedOvelseId == hovedOvelseId);
                }
            }
            catch (Exception ex)
            {
                sendErrorMsg("SyraDor.SyraDor:checkOvelseDefByHovedOvId: " + ex.ToString());
                return false;
            }
        }
        /// <summary>
        /// Finds the largest total series count among the definitions used by results in the start
        /// group, where the total is the sum of the eight serierpdelovelse fields. Example:
        /// definition A sums to 4 and definition B to 6, so 6 is returned. An unknown start group
        /// and an exception both return 0.
        /// </summary>
        public int getMaxSeriesCountByStartLag(int startLagId)
        {
            try
            {
                using (Ctx ctx = new Ctx())
                {
                    // The guard keeps Max from running over an empty set of results, where EF Core
                    // throws on a non-nullable aggregate.
                    if(ctx.Resultat.Any(p =>p.startLagId == startLagId))
                    {
                        List<int> distOvelseDef = ctx.Resultat.Where(p => p.startLagId == startLagId).Select(p => p.OvelseDefId).Distinct().ToList();
                        return ctx.OvelseDef.Where(p => distOvelseDef.Contains(p.Id)).Max(p => (
                            p.serierpdelovelse1 + p.serierpdelovelse2 + p.serierpdelovelse3 +
                            p.serierpdelovelse4 + p.serierpdelovelse5 + p.serierpdelovelse6 + 
                            p.serierpdelovelse7 + p.serierpdelovelse8));
                    }
                    return 0;
                }
            }
            catch (Exception ex)
            {
                sendErrorMsg("SyraDor.SyraDor:getMaxSeriesCountByStartLag: " + ex.ToString());
                return 0;
            }
        }

        /// <summary>
        /// After SaveChanges, EF Core fills the generated Id into the passed object, which is then
        /// broadcast and returned. It returns -1 on failure, a value that can't be a valid
        /// generated key here.
        /// </summary>
        public int insertOvelseDef(OvelseDef ovelseDef)
        {
            try
            {
                using (Ctx ctx = new Ctx())
                {
                    ctx.OvelseDef.Add(ovelseDef);
                    ctx.SaveChanges();
                    // The broadcast comes after the save, so listeners are only told about rows
                    // already written.
                    broadcast(-1, dbObj.ovelseDef, dbChangeType.added, ovelseDef.Id, ovelseDef.navn, 0, 0);
                    return ovelseDef.Id;
                }
            }
            catch (Exception ex)
            {
                sendErrorMsg("SyraDor.SyraDor:insertOvelseDef: " + ex.ToString());
                return -1;
            }
        }

        /// <summary>
        /// Returns false for an unknown id instead of letting the update fail. The Any query loads
        /// no entity, so attaching the caller's object does not clash with a tracked copy.
        /// </summary>
        public bool updateOvelseDef(OvelseDef ovelseDef)
        {
            try
            {
                using (Ctx ctx = new Ctx())
                {
                    if(!ctx.OvelseDef.Any(p => p.Id == ovelseDef.Id))
                    {
                        return false;
                    }
                    ctx.OvelseDef.Attach(ovelseDef);
                    // Marking the whole entity Modified writes every mapped column from the passed
                    // object, not just the changed ones. The caller must therefore send a fully
                    // populated object, or unset fields overwrite stored values.
                    ctx.Entry(ovelseDef).State = EntityState.Modified;
                    ctx.SaveChanges();
                    broadcast(-1, dbObj.ovelseDef, dbChangeType.updated, ovelseDef.Id, ovelseDef.navn, 0, 0);
                    return true;
                }
            }
            catch (Exception ex)
            {
                sendErrorMsg("SyraDor.SyraDor:updateOvelseDef: " + ex.ToString());
                return false;
            }
        }

        /// <summary>
        /// Deletion is refused, returning false, when the id is unknown, the row is protected
        /// (beskyttet), or any Resultat refers to it. Only then are linked KlasseReg rows removed
        /// together with the definition.
        /// </summary>
        public bool deleteOvelseDef(int id)
        {
            try
            {
                using (Ctx ctx = new Ctx())
                {
                    if (!ctx.OvelseDef.Any(p => p.Id == id))
                    {
                        return false;
                    }
                    if (ctx.OvelseDef.Any(p => p.Id == id && p.beskyttet))
                    {
                         return false;
                    }
                    if (ctx.Resultat.Any(p => p.OvelseDefId == id))
                    {
                        return false;
                    }
                    // Both removals are saved by the single SaveChanges below, so the KlasseReg
                    // rows and the definition go in one transaction.
                    ctx.KlasseReg.RemoveRange(ctx.KlasseReg.Where(p => p.OvelseDefId == id));
                    ctx.OvelseDef.Remove(ctx.OvelseDef.First(p => p.Id == id));
                    ctx.SaveChanges();

                    // The name is empty because the row no longer exists; listeners get only the
                    // id.
                    broadcast(-1, dbObj.ovelseDef, dbChangeType.deleted, id, string.Empty, 0, 0);
                    return true;
                }
            }
            catch (Exception ex)
            {
                sendErrorMsg("SyraDor.SyraDor:deleteOvelseDef: " + ex.ToString());
                return false;
            }
        }

        #endregion

        #region getHovedOvelse

        /// <summary>
        /// Returns all main exercises ordered by sort, then navn, or null on an exception.
        /// </summary>
        public List<HovedOvelse> getHovedOvelse()
        {
            try
            {
                using (Ctx ctx = new Ctx())
                {
                    return ctx.HovedOvelse.OrderBy(v => v.sort).ThenBy(v => v.navn).ToList();
                }
            }
            catch (Exception ex)
            {
                sendErrorMsg("SyraDor.SyraDor:getHovedOvelse: " + ex.ToString());
                return null;
            }
        }
        /// <summary>
        /// Matches on exact equality with navn; case and accent handling depend on the database
        /// collation.
        /// </summary>
        public List<HovedOvelse> getHovedOvelseByNavn(string navn)
        {
            try
            {
                using (Ctx ctx = new Ctx())
                {
                    return ctx.HovedOvelse.Where(p => p.navn == navn).OrderBy(v => v.sort).ThenBy(v => v.navn).ToList();
                }
            }
            catch (Exception ex)
            {
                sendErrorMsg("SyraDor.SyraDor:getHovedOvelseByNavn: " + ex.ToString());
                return null;
            }
        }
        /// <summary>
        /// Uses an Any check, then First, costing two round trips; a missing id returns null
        /// instead of throwing.
        /// </summary>
        public HovedOvelse getHovedOvelseById(int id)
        {
            try
            {
                using (Ctx ctx = new Ctx())
                {
                    if (!ctx.HovedOvelse.Any(p => p.Id == id))
                    {
                        return null;
                    }
                    return ctx.HovedOvelse.First(p => p.Id == id);
                }
            }
            catch (Exception ex)
            {
                sendErrorMsg("SyraDor.SyraDor:getHovedOvelseById: " + ex.ToString());
                return null;
            }
        }
        /// <summary>
        /// Lists main exercises usable at the competition's venue. The path is competition, then
        /// BaneLokId, then the BaneTypeId of every Bane at that venue, then main exercises with one
        /// of those types. Example: the venue has lanes of type 1, 1 and 3, so exercises with type
        /// 1 or 3 are returned. Repeated type ids do no harm because Contains is a set test. This
        /// method returns an empty list on an exception.
        /// </summary>
        public List<HovedOvelse> getHovedOvelseByStevneId(int stevneId)
        {
            try
            {
                using (Ctx ctx = new Ctx())
                {
                    if (!ctx.Stevne.Any(p => p.Id == stevneId))
                    {
                        return new List<HovedOvelse>();
                    }
                    int baneLokId = ctx.Stevne.First(a => a.Id == stevneId).BaneLokId;
                    List<int> baneTypeIds = ctx.Bane.Where(o => o.BaneLokId == baneLokId).Select(n => n.BaneTypeId).ToList();
                    return ctx.HovedOvelse.Where(p => baneTypeIds.Contains(p.BaneTypeId)).OrderBy(v => v.sort).ThenBy(v => v.navn).ToList();
                }
            }
            catch (Exception ex)
            {
                sendErrorMsg("SyraDor.SyraDor:getHovedOvelseByStevneId: " + ex.ToString());
                return new List<HovedOvelse>();
            }
        }
        /// <summary>
        /// Returns the main exercises that actually appear in the competition's results, reached
        /// through each Resultat's OvelseDef. The list is unordered, and it is empty for an unknown
        /// competition, one with no results, or an exception.
        /// </summary>
        public List<HovedOvelse> getHovedOvelseDistByStevneId(int stevneId)
        {
            try
            {
                using (Ctx ctx = new Ctx())
                {
                    if (!ctx.Stevne.Any(p => p.Id == stevneId) || !ctx.Resultat.Any(p => p.StevneId == stevneId))
                    {
                        return new List<HovedOvelse>();
                    }
                    List<int> hoId = ctx.Resultat.Where(p => p.StevneId == stevneId).Select(p => p.OvelseDef.HovedOvelseId).Distinct().ToList();
                    return ctx.HovedOvelse.Where(p => hoId.Contains(p.Id)).ToList();
                }
            }
            catch (Exception ex)
            {
                sendErrorMsg("SyraDor.SyraDor:getHovedOvelseDistByStevneId: " + ex.ToString());
                return new List<HovedOvelse>();
            }
        }
        /// <summary>
        /// Runs the same venue-to-lane-type lookup as getHovedOvelseByStevneId but only tests
        /// whether one main exercise id passes it. An unknown competition gives false.
        /// </summary>
        public bool checkHovedOvelseByStevneId(int id, int stevneId)
        {
            try
            {
                using (Ctx ctx = new Ctx())
                {
                    if (!ctx.Stevne.Any(p => p.Id == stevneId))
                    {
                        return false;
                    }
                    int baneLokId = ctx.Stevne.First(a => a.Id == stevneId).BaneLokId;
                    List<int> baneTypeIds = ctx.Bane.Where(o => o.BaneLokId == baneLokId).Select(n => n.BaneTypeId).ToList();
                    return ctx.HovedOvelse.Any(p => p.Id == id && baneTypeIds.Contains(p.BaneTypeId));
                }
            }
            catch (Exception ex)
            {
                sendErrorMsg("SyraDor.SyraDor:checkHovedOvelseByStevneId: " + ex.ToString());
                return false;
            }
        }

        /// <summary>
        /// Works like insertOvelseDef: the generated Id is returned after the save and broadcast,
        /// or -1 on failure.
        /// </summary>
        public int insertHovedOvelse(HovedOvelse hovedOvelse)
        {
            try
            {
                using (Ctx ctx = new Ctx())
                {
                    ctx.HovedOvelse.Add(hovedOvelse);
                    ctx.SaveChanges();
                    broadcast(-1, dbObj.hovedOvelse, dbChangeType.added, hovedOvelse.Id, hovedOvelse.navn, 0, 0);
                    return hovedOvelse.Id;
                }
            }
            catch (Exception ex)
            {
                sendErrorMsg("SyraDor.SyraDor:insertHovedOvelse: " + ex.ToString());
                return -1;
            }
        }

        /// <summary>
        /// Returns false for an unknown id. Otherwise every column is overwritten from the passed
        /// object, as in updateOvelseDef.
        /// </summary>
        public bool updateHovedOvelse(HovedOvelse hovedOvelse)
        {
            try
            {
                using (Ctx ctx = new Ctx())
                {
                    if (!ctx.HovedOvelse.Any(p => p.Id == hovedOvelse.Id))
                    {
                        return false;
                    }
                    ctx.HovedOvelse.Attach(hovedOvelse);
                    ctx.Entry(hovedOvelse).State = EntityState.Modified;
                    ctx.SaveChanges();
                    broadcast(-1, dbObj.hovedOvelse, dbChangeType.updated, hovedOvelse.Id, hovedOvelse.navn, 0, 0);
                    return true;
                }
            }
            catch (Exception ex)
            {
                sendErrorMsg("SyraDor.SyraDor:updateHovedOvelse: " + ex.ToString());
                return false;
            }
        }

        /// <summary>
        /// Refuses deletion when the row is protected or still referenced by any OvelseDef,
        /// StartLag or PremieringStevne. Unlike deleteOvelseDef, no dependent rows are removed
        /// here; every reference must be gone first.
        /// </summary>
        public bool deleteHovedOvelse(int id)
        {
            try
            {
                using (Ctx ctx = new Ctx())
                {
                    if (!ctx.HovedOvelse.Any(p => p.Id == id))
                    {
                        return false;
                    }
                    if (ctx.HovedOvelse.Any(p => p.Id == id && p.beskyttet))
                    {
                        return false;
                    }
                    if (ctx.OvelseDef.Any(p => p.HovedOvelseId == id))
                    {
                        return false;
                    }
                    if (ctx.StartLag.Any(p => p.HovedOvelseId == id))
                    {
                        return false;
                    }
                    if (ctx.PremieringStevne.Any(p => p.HovedOvelseId == id))
                    {
                        return false;
                    }
                    ctx.HovedOvelse.Remove(ctx.HovedOvelse.First(p => p.Id == id));
                    ctx.SaveChanges();

                    broadcast(-1, dbObj.hovedOvelse, dbChangeType.deleted, id, string.Empty, 0, 0);
                    return true;
                }
            }
            catch (Exception ex)
            {
                sendErrorMsg("SyraDor.SyraDor:deleteHovedOvelse: " + ex.ToString());
                return false;
            }
        }
        #endregion

        #region getStevne
        /// <summary>
        /// Returns the newest competitions first, by dato.
        /// </summary>
        public List<Stevne> getStevne()
        {
            try
            {
                using (Ctx ctx = new Ctx())
                {
                    return ctx.Stevne.OrderByDescending(v => v.dato).ToList();
                }
            }
            catch (Exception ex)
            {
                sendErrorMsg("SyraDor.SyraDor:getStevne: " + ex.ToString());
                return null;
            }
        }

        public List<Stevne> getStevneByNavn(string navn)
        {
            try
            {
                using (Ctx ctx = new Ctx())
                {
                    return ctx.Stevne.Where(p => p.navn == navn).OrderByDescending(v => v.dato).ToList();
                }
            }
            catch (Exception ex)
            {
                sendErrorMsg("SyraDor.SyraDor:getStevneByNavn: " + ex.ToString());
                return null;
            }
        }

        /// <summary>
        /// Keeps competitions whose dato falls in the given calendar year and that have at least
        /// one PremieringStevne. The provider translates Year and Count into SQL. The result is
        /// unordered.
        /// </summary>
        public List<Stevne> getStevneWithPrizeByYear(int year)
        {
            try
            {
                using (Ctx ctx = new Ctx())
                {
                    return ctx.Stevne.Where(p => p.dato.Year == year &&  p.PremieringStevner.Count > 0).ToList();
                }
            }
            catch (Exception ex)
            {
                sendErrorMsg("SyraDor.SyraDor:getStevneWithPrizeByYear: " + ex.ToString());
                return null;
            }
        }

        /// <summary>
        /// Returns null when the id is absent, so it is safe to call with ids from outside.
        /// </summary>
        public Stevne getStevneById(int id)
        {
            try
            {
                using (Ctx ctx = new Ctx())
                {
                    if (!ctx.Stevne.Any(p => p.Id == id))
                    {
                        return null;
                    }
                    return ctx.Stevne.First(p => p.Id == id);
                }
            }
            catch (Exception ex)
            {
                sendErrorMsg("SyraDor.SyraDor:getStevneById: " + ex.ToString());
                return null;
            }
        }
        /// <summary>
        /// First has no OrderBy, so if several competitions share a nifId, which one comes back is
        /// up to the database.
        /// </summary>
        public Stevne getStevneByNifId(int nifId)
        {
            try
            {
                using (Ctx ctx = new Ctx())
                {
                    if (!ctx.Stevne.Any(p => p.nifId == nifId))
                    {
                        return null;
                    }
                    return ctx.Stevne.First(p => p.nifId == nifId);
                }
            }
            catch (Exception ex)
            {
                sendErrorMsg("SyraDor.SyraDor:getStevneByNifId: " + ex.ToString());
                return null;
            }
        }
        /// <summary>
        /// Looks up a competition by its external string id, returning null when nothing matches or
        /// on an exception. As with nifId, First picks an unordered match.
        /// </summary>
        public Stevne getStevneByPelnetiaId(string pelnetiaId)
        {
            try
            {
                using (Ctx ctx = new Ctx())
                {
                    // Equals is called on the stored column, so a row whose pelnetiaId is null does not
                    // match.
                    if (!ctx.Stevne.Any(p => p.pelnetiaId.Equals(pelnetiaId)))
                    {
                        return null;
                    }
                    return ctx.Stevne.First(p => p.pelnetiaId.Equals(pelnetiaId));
                }
            }
            catch (Exception ex)
            {
                sendErrorMsg("SyraDor.SyraDor:getStevneByPelnetiaId: " + ex.ToString());
                return null;
            }
        }
        /// <summary>
        /// Same lookup pattern as getStevneByPelnetiaId, using the sa2Id column.
        /// </summary>
        public Stevne getStevneBySa2Id(string sa2Id)
        {
            try
            {
                using (Ctx ctx = new Ctx())
                {
                    if (!ctx.Stevne.Any(p => p.sa2Id.Equals(sa2Id)))
                    {
                        return null;
                    }
                    return ctx.Stevne.First(p => p.sa2Id.Equals(sa2Id));
                }
            }
            catch (Exception ex)
            {
                sendErrorMsg("SyraDor.SyraDor:getStevneBySa2Id: " + ex.ToString());
                return null;
            }
        }
        /// <summary>
        /// Returns null, not an empty list, when the arrangement has no competitions. Otherwise the
        /// competitions are sorted by navn.
        /// </summary>
        public List<Stevne> getStevneByArrId(int arrId)
        {
            try
            {
                using (Ctx ctx = new Ctx())
                {
                    if (!ctx.Stevne.Any(p => p.ArrangementId == arrId))
                    {
                        return null;
                    }
                    return ctx.Stevne.Where(p => p.ArrangementId == arrId).OrderBy(p => p.navn).ToList();
                }
            }
            catch (Exception ex)
            {
                sendErrorMsg("SyraDor.SyraDor:getStevneByArrId: " + ex.ToString());
                return null;
            }
        }
        #endregion getStevne
    }
}
