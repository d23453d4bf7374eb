/*
 * Serves participant and reference-data queries and changes, with each method that touches the
 * database opening its own context and disposing it before returning. Participant lists for one
 * event, or for all events under an arrangement, are built in two steps: first the DeltakerId
 * values found in Resultat are gathered, then the matching Deltaker rows are loaded and sorted by
 * surname and then first name using strCompareNo. Championship eligibility checks compare the
 * krets or distrikt reached from two Klubb ids, or read a participant's citizenship flag. Deltaker
 * inserts, updates and deletes call broadcast after saving, but Rangering changes do not. Each
 * method catches its own errors, reports them through sendErrorMsg and returns null, false, -1 or
 * an empty list instead.
 */
using System;
using System.ServiceModel;
using System.Linq;
using System.Collections.Generic;
using Microsoft.EntityFrameworkCore;
using WelveVio;
using SyneTro;

namespace SyraDor
{
    public partial class SyraDor : iSyraDor
    {
        /// <summary>
        /// Returns everyone with at least one Resultat row in the given event, whatever its status.
        /// An unknown stevneId gives an empty list, but any exception gives null, so callers must
        /// handle both outcomes.
        /// </summary>
        public List<Deltaker> getDeltakerByStevneId(int stevneId)
        {
            try
            {
                using (Ctx ctx = new Ctx())
                {
                    if (!ctx.Stevne.Any(p => p.Id == stevneId)) return new List<Deltaker>();
                    // find all deltakerids on the race (and remove duplicates) 
                    List<int> distDeltakere = (from s in ctx.Resultat
                                       where s.StevneId == stevneId
                                       group s by s.DeltakerId into g
                                       select g.Key into f
                                       select f).ToList();
                    // The grouped id list becomes a Contains filter, so each matching Deltaker row
                    // is returned once.
                    List<Deltaker> deltakere = ctx.Deltaker.Where(p => distDeltakere.Contains(p.Id)).ToList();
                    // Sorting runs on the loaded list with strCompareNo: enavn decides first, and
                    // fnavn only breaks ties between equal surnames.
                    return deltakere.OrderBy(v => v.enavn, strCompareNo).ThenBy(w => w.fnavn, strCompareNo).ToList();
                }
            }
            catch (Exception ex)
            {
                sendErrorMsg("SyraDor.SyraDor:getDeltakerByStevneId: " + ex.ToString());
                return null;
            }
        }

        /// <summary>
        /// Works like getDeltakerByStevneId but across every Stevne whose ArrangementId matches. On
        /// error it returns an empty list, not null.
        /// </summary>
        public List<Deltaker> getDeltakerByArrId(int arrId)
        {
            try
            {
                List<int> distDeltakere = new List<int>();
                using (Ctx ctx = new Ctx())
                {
                    if (!ctx.Stevne.Any(p => p.ArrangementId == arrId)) return new List<Deltaker>();
                    // One Resultat query runs per event. Ids are distinct within one event, but a
                    // participant found in two events is added twice to distDeltakere.
                    foreach (Stevne stevne in ctx.Stevne.Where(p => p.ArrangementId == arrId))
                    {
                        distDeltakere.AddRange((from s in ctx.Resultat
                                                where s.StevneId == stevne.Id
                                                group s by s.DeltakerId into g
                                                select g.Key into f
                                                select f).ToList());
                    }
                    // Repeated ids in distDeltakere don't repeat participants, because the filter
                    // tests each Deltaker row once against the id set.
                    List<Deltaker> deltakere = ctx.Deltaker.Where(p => distDeltakere.Contains(p.Id)).Distinct().ToList();
                    return deltakere.OrderBy(v => v.enavn, strCompareNo).ThenBy(w => w.fnavn, strCompareNo).ToList();
                }
            }
            catch (Exception ex)
            {
                sendErrorMsg("SyraDor.SyraDor:getDeltakerByArrId: " + ex.ToString());
                return new List<Deltaker>();
            }
        }

        /// <summary>
        /// Like getDeltakerByStevneId, but only Resultat rows with statcomplete set count. A
        /// participant whose results in this event are all incomplete is left out.
        /// </summary>
        public List<Deltaker> getDeltakerWithResByStevneId(int stevneId)
        {
            try
            {
                using (Ctx ctx = new Ctx())
                {
                    if (!ctx.Stevne.Any(p => p.Id == stevneId)) return new List<Deltaker>();
                    // find all deltakerids on the race (and remove duplicates) 
                    List<int> distDeltakere = (from s in ctx.Resultat
                                               where s.StevneId == stevneId && s.statcomplete == true
                                               group s by s.DeltakerId into g
                                               select g.Key into f
                                               select f).ToList();
                    List<Deltaker> deltakere = ctx.Deltaker.Where(p => distDeltakere.Contains(p.Id)).ToList();
                    return deltakere.OrderBy(v => v.enavn, strCompareNo).ThenBy(w => w.fnavn, strCompareNo).ToList();
                }
            }
            catch (Exception ex)
            {
                sendErrorMsg("SyraDor.SyraDor:getDeltakerWithResByStevneId: " + ex.ToString());
                return null;
            }
        }

        /// <summary>
        /// Arrangement-wide version of getDeltakerWithResByStevneId: a participant qualifies if any
        /// event under the arrangement holds a completed result for them.
        /// </summary>
        public List<Deltaker> getDeltakerWithResByArrId(int arrId)
        {
            try
            {
                using (Ctx ctx = new Ctx())
                {
                    if (!ctx.Stevne.Any(p => p.ArrangementId == arrId)) return new List<Deltaker>();
                    // find all deltakerids on the arrangement (and remove duplicates) 
                    List<int> distDeltakere = new List<int>();
                    foreach (Stevne stevne in ctx.Stevne.Where(p => p.ArrangementId == arrId))
                    {
                        distDeltakere.AddRange((from s in ctx.Resultat
                                                where s.StevneId == stevne.Id && s.statcomplete == true
                                                group s by s.DeltakerId into g
                                                select g.Key into f
                                                select f).ToList());
                    }
                    // Distinct trims the merged ids before they serve as the filter; for example,
                    // ids gathered as 4, 7, 4 become 4, 7. The result is the same set either way.
                    List<Deltaker> deltakere = ctx.Deltaker.Where(p => distDeltakere.Distinct().Contains(p.Id)).ToList();
                    return deltakere.OrderBy(v => v.enavn, strCompareNo).ThenBy(w => w.fnavn, strCompareNo).ToList();
                }
            }
            catch (Exception ex)
            {
                sendErrorMsg("SyraDor.SyraDor:getDeltakerWithResByArrId: " + ex.ToString());
                return null;
            }
        }

        /// <summary>
        /// Looks up the participant's KlubbId, stored here in deltKretsId, and passes it to
        /// checkMestKm. An unknown participant gives false before any club lookup happens.
        /// </summary>
        public bool checkDeltakerMestKm(int id, int arrId)
        {
            try
            {
                using (Ctx ctx = new Ctx())
                {
                    // find deltakers' klubb id
                    if (!ctx.Deltaker.Any(p => p.Id == id)) return false;
                    int deltKretsId = ctx.Deltaker.Where(p => p.Id == id).First().KlubbId;
                    return checkMestKm(deltKretsId, arrId);
                }
            }
            catch (Exception ex)
            {
                sendErrorMsg("SyraDor.SyraDor:checkDeltakerMestKm: " + ex.ToString());
                return false;
            }
        }

        /// <summary>
        /// Follows the same path as checkDeltakerMestKm, but ends in the distrikt comparison of
        /// checkMestDm.
        /// </summary>
        public bool checkDeltakerMestDm(int id, int arrId)
        {
            try
            {
                using (Ctx ctx = new Ctx())
                {
                    // find deltakers' klubb id
                    if (!ctx.Deltaker.Any(p => p.Id == id)) return false;
                    int deltKretsId = ctx.Deltaker.Where(p => p.Id == id).First().KlubbId;
                    return checkMestDm(deltKretsId, arrId);
                }
            }
            catch (Exception ex)
            {
                sendErrorMsg("SyraDor.SyraDor:checkDeltakerMestDm: " + ex.ToString());
                return false;
            }
        }

        /// <summary>
        /// Takes a club id directly instead of going through a participant. checkMestKm already
        /// catches its own exceptions, so this catch only guards the call itself.
        /// </summary>
        public bool checkResMestKm(int klubbId, int arrId)
        {
            try
            {
                return checkMestKm(klubbId, arrId);
            }
            catch (Exception ex)
            {
                sendErrorMsg("SyraDor.SyraDor:checkResMestKm: " + ex.ToString());
                return false;
            }
        }

        /// <summary>
        /// Club-id entry to checkMestDm, mirroring checkResMestKm.
        /// </summary>
        public bool checkResMestDm(int klubbId, int arrId)
        {
            try
            {
                return checkMestDm(klubbId, arrId);
            }
            catch (Exception ex)
            {
                sendErrorMsg("SyraDor.SyraDor:checkResMestDm: " + ex.ToString());
                return false;
            }
        }

        /// <summary>
        /// Gives true only when both ids exist in Klubb and the two clubs share a KretsId; for
        /// example, krets 3 and 3 give true, while 3 and 5 give false. arrId is matched against
        /// Klubb.Id, the same table as klubbId.
        /// </summary>
        private bool checkMestKm(int klubbId, int arrId)
        {
            try
            {
                using (Ctx ctx = new Ctx())
                {
                    // Both existence checks run first so that the First() calls below don't throw
                    // for unknown ids.
                    if (!ctx.Klubb.Any(p => p.Id == klubbId)) return false;
                    if (!ctx.Klubb.Any(p => p.Id == arrId)) return false;

                    // find deltakers' home krets id
                    int deltKretsId = ctx.Klubb.Where(p => p.Id == klubbId).First().KretsId;
                    // find arrangement's krets id
                    int arrKretsId = ctx.Klubb.Where(p => p.Id == arrId).First().KretsId;
                    if (deltKretsId == arrKretsId) return true;
                    return false;
                }
            }
            catch (Exception ex)
            {
                sendErrorMsg("SyraDor.SyraDor:checkMestKm: " + ex.ToString());
                return false;
            }
        }

        /// <summary>
        /// Goes one level further than checkMestKm: each club's KretsId is mapped to that krets's
        /// DistriktId, and true means both clubs fall in the same distrikt. For example, krets 3
        /// and 5 both in distrikt 2 give true here, where checkMestKm would give false.
        /// </summary>
        private bool checkMestDm(int klubbId, int arrId)
        {
            try
            {
                using (Ctx ctx = new Ctx())
                {
                    if (!ctx.Klubb.Any(p => p.Id == klubbId)) return false;
                    if (!ctx.Klubb.Any(p => p.Id == arrId)) return false;

                    // find deltakers' home krets id
                    int deltKretsId = ctx.Klubb.Where(p => p.Id == klubbId).First().KretsId;
                    // find district id of home krets
                    int deltDistrId = ctx.Krets.Where(p => p.Id == deltKretsId).First().DistriktId;
                    // find arrangement's krets id
                    int arrKretsId = ctx.Klubb.Where(p => p.Id == arrId).First().KretsId;
                    // find district id of arrangement's krets
                    int arrDistrId = ctx.Krets.Where(p => p.Id == arrKretsId).First().DistriktId;
              
                    if (deltDistrId == arrDistrId) return true;
                    return false;
                }
            }
            catch (Exception ex)
            {
                // Besides database errors, this also catches First() on a KretsId with no Krets
                // row, so a krets id without a matching row yields false.
                sendErrorMsg("SyraDor.SyraDor:checkMestDm: " + ex.ToString());
                return false;
            }
        }

        /// <summary>
        /// Eligibility here depends only on the participant's utenlStatsb flag; club and region
        /// play no part. An unknown id gives false.
        /// </summary>
        public bool checkDeltakerMestNm(int id)
        {
            try
            {
                using (Ctx ctx = new Ctx())
                {
                    if (!ctx.Deltaker.Any(p => p.Id == id)) return false;
                    // find if not statsborger
                    bool statsb = ctx.Deltaker.Where(p => p.Id == id).First().utenlStatsb;
                    return !statsb; // Norwegian championship
                }
            }
            catch (Exception ex)
            {
                sendErrorMsg("SyraDor.SyraDor:checkDeltakerMestNm: " + ex.ToString());
                return false;
            }
        }

        /// <summary>
        /// Overwrites oppdatert with "Oppdatert: " plus the local time in hour:minute
        /// day.month.year form, and replaces inrxId with a fresh GUID string, whatever the caller
        /// had set, before saving.
        /// </summary>
        public int insertDeltaker(Deltaker deltaker)
        {
            try
            {
                using (Ctx ctx = new Ctx())
                {
                    deltaker.oppdatert = "Oppdatert: " + System.DateTime.Now.ToString("HH:mm dd.MM.yyyy");
                    deltaker.inrxId = Guid.NewGuid().ToString();
                    ctx.Deltaker.Add(deltaker);
                    ctx.SaveChanges();
                    // Runs only after SaveChanges succeeds, so listeners never hear of an insert
                    // that failed. deltaker.Id is read after the save, once the key assigned by
                    // the store is in place, and the display text is surname, comma, first name.
                    broadcast(-1, dbObj.Deltaker, dbChangeType.Insert, deltaker.Id, deltaker.enavn + ", " + deltaker.fnavn, deltaker.KlubbId, 0);
                    return deltaker.Id;
                }
            }
            catch (Exception ex)
            {
                sendErrorMsg("SyraDor.SyraDor:insertDeltaker: " + ex.ToString());
                return -1;
            }
        }

        /// <summary>
        /// Saves through updateDeltakerNoNotify and broadcasts only when that returns true. An
        /// unknown id or a caught error in the save step ends with false and no notification.
        /// </summary>
        public bool updateDeltaker(Deltaker deltaker)
        {
            try
            {
                if (updateDeltakerNoNotify(deltaker))
                {
                    broadcast(-1, dbObj.Deltaker, dbChangeType.Update, deltaker.Id, deltaker.enavn + ", " + deltaker.fnavn, deltaker.KlubbId, 0);
                    return true;
                }
                return false;
            }
            catch (Exception ex)
            {
                sendErrorMsg("SyraDor.SyraDor:updateDeltaker: " + ex.ToString());
                return false;
            }
        }

        /// <summary>
        /// Writes the passed object over the stored row without broadcasting; updateDeltaker calls
        /// this and then sends the notification itself.
        /// </summary>
        public bool updateDeltakerNoNotify(Deltaker deltaker)
        {
            try
            {
                using (Ctx ctx = new Ctx())
                {
                    // Any only runs a query and does not track an entity, so the later Attach of
                    // the caller's object doesn't clash with a loaded copy of the same key.
                    if (!ctx.Deltaker.Any(p => p.Id == deltaker.Id)) return false;
                    deltaker.oppdatert = "Oppdatert: " + System.DateTime.Now.ToString("HH:mm dd.MM.yyyy");
                    ctx.Deltaker.Attach(deltaker);
                    // Marking the entry Modified includes every mapped property in the update, so
                    // fields the caller left at default values are written too. oppdatert is
                    // refreshed above, but inrxId is kept as passed.
                    ctx.Entry(deltaker).State = EntityState.Modified;
                    ctx.SaveChanges();
                    return true;
                }
            }
            catch (Exception ex)
            {
                sendErrorMsg("SyraDor.SyraDor:updateDeltakerNoNotify: " + ex.ToString());
                return false;
            }
        }

        public bool deleteDeltaker(int id)
        {
            try
            {
                // delete deltaker only if it has no results
                using (Ctx ctx = new Ctx())
                {
                    // Checking existence first lets an unknown id return false instead of reaching
                    // First() and throwing.
                    if (!ctx.Deltaker.Any(p => p.Id == id)) return false;

                    if (ctx.Resultat.Any(p => p.DeltakerId == id)) return false; //can only delete if no results...
                    ctx.Deltaker.Remove(ctx.Deltaker.Where(p => p.Id == id).First());
                    ctx.SaveChanges();
                    // The delete broadcast carries only the id, with empty text and 0 in the club
                    // slot.
                    broadcast(-1, dbObj.Deltaker, dbChangeType.Delete, id, string.Empty, 0, 0);
                    return true;
                }
            }
            catch (Exception ex)
            {
                sendErrorMsg("SyraDor.SyraDor:deleteDeltaker: " + ex.ToString());
                return false;
            }
        }


        /// <summary>
        /// Returns every Rangering row, or null on error rather than an empty list.
        /// </summary>
        public List<Rangering> getRangering()
        {
            try
            {
                using (Ctx ctx = new Ctx())
                {
                    return ctx.Rangering.ToList();
                }
            }
            catch (Exception ex)
            {
                sendErrorMsg("SyraDor.SyraDor:getRangering: " + ex.ToString());
                return null;
            }
        }

        public List<Rangering> getRangeringByNavn(string navn)
        {
            try
            {
                using (Ctx ctx = new Ctx())
                {
                    // Matches navn by equality, so the result may hold several rows sharing that
                    // name, one row, or none.
                    return ctx.Rangering.Where(p => p.navn == navn).ToList();
                }
            }
            catch (Exception ex)
            {
                sendErrorMsg("SyraDor.SyraDor:getRangeringByNavn: " + ex.ToString());
                return null;
            }
        }

        /// <summary>
        /// Uses two queries, Any and then First. An unknown id gives null, which is also the error
        /// result, so callers can't tell the two apart.
        /// </summary>
        public Rangering getRangeringById(int id)
        {
            try
            {
                using (Ctx ctx = new Ctx())
                {
                    if (!ctx.Rangering.Any(p => p.Id == id)) return null;
                    return ctx.Rangering.Where(p => p.Id == id).First();
                }
            }
            catch (Exception ex)
            {
                sendErrorMsg("SyraDor.SyraDor:getRangeringById: " + ex.ToString());
                return null;
            }
        }

        /// <summary>
        /// Unlike insertDeltaker, no fields are stamped and no broadcast is sent. The returned Id
        /// is read after saving, and -1 means failure.
        /// </summary>
        public int insertRangering(Rangering rangering)
        {
            try
            {
                using (Ctx ctx = new Ctx())
                {
                    ctx.Rangering.Add(rangering);
                    ctx.SaveChanges();
                    return rangering.Id;
                }
            }
            catch (Exception ex)
            {
                sendErrorMsg("SyraDor.SyraDor:insertRangering: " + ex.ToString());
                return -1;

            }
        }

        /// <summary>
        /// Same attach-and-mark-Modified pattern as updateDeltakerNoNotify, overwriting every
        /// column from the passed object. An unknown Id gives false without writing anything.
        /// </summary>
        public bool updateRangering(Rangering rangering)
        {
            try
            {
                using (Ctx ctx = new Ctx())
                {
                    if (!ctx.Rangering.Any(p => p.Id == rangering.Id)) return false;
                    ctx.Rangering.Attach(rangering);
                    ctx.Entry(rangering).State = EntityState.Modified;
                    ctx.SaveChanges();
                    return true;
                }
            }
            catch (Exception ex)
            {
                sendErrorMsg("SyraDor.SyraDor:updateRangering: " + ex.ToString());
                return false;
            }
        }

        /// <summary>
        /// No check for references from other rows is made before removal. If SaveChanges throws,
        /// for whatever reason, the catch returns false.
        /// </summary>
        public bool deleteRangering(int id)
        {
            try
            {
                using (Ctx ctx = new Ctx())
                {
                    if (!ctx.Rangering.Any(p => p.Id == id)) return false;
                    ctx.Rangering.Remove(ctx.Rangering.Where(p => p.Id == id).First());
                    ctx.SaveChanges();
                    return true;
                }
            }
            catch (Exception ex)
            {
                sendErrorMsg("SyraDor.SyraDor:deleteRangering: " + ex.ToString());
                return false;

            }
        }

        /// <summary>
        /// Returns the full BaneType list, or null on error.
        /// </summary>
        public List<BaneType> getBaneType()
        {
            try
            {
                using (Ctx ctx = new Ctx())
                {
                    return ctx.BaneType.ToList();
                }
            }
            catch (Exception ex)
            {
                sendErrorMsg("SyraDor.SyraDor:getBaneType: " + ex.ToString());
                return null;
            }
        }

        /// <summary>
        /// Matches navn by equality, so the result may hold many, one or no rows.
        /// </summary>
        public List<BaneType> getBaneTypeByNavn(string navn)
        {
            try
            {
                using (Ctx ctx = new Ctx())
                {
                    return ctx.BaneType.Where(p => p.navn == navn).ToList();
                }
            }
            catch (Exception ex)
            {
                sendErrorMsg("SyraDor.SyraDor:getBaneTypeByNavn: " + ex.ToString());
                return null;
            }
        }

        /// <summary>
        /// Follows the same Any-then-First lookup as getRangeringById: null both for an unknown id
        /// and on error.
        /// </summary>
        public BaneType getBaneTypeById(int id)
        {
            try
            {
                using (Ctx ctx = new Ctx())
                {
                    if (!ctx.BaneType.Any(p => p.Id == id)) return null;
                    return ctx.BaneType.Where(p => p.Id == id).First();
                }
            }
            catch (Exception ex)
            {
                sendErrorMsg("SyraDor.SyraDor:getBaneTypeById: " + ex.ToString());
                return null;
            }
        }

    }
}
