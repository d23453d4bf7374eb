/*
 * Implements create, read, update and delete operations for BaneType, BaneLok, Bane and KlasseReg
 * records through the Entity Framework Core context Ctx. Each method opens its own short-lived
 * Ctx, does its work and saves before the context is disposed, so no entity stays tracked between
 * calls. After a successful save, changes to BaneType, BaneLok and Bane are announced through
 * broadcast; KlasseReg changes are not broadcast. Exceptions are caught and reported through
 * sendErrorMsg, and the caller gets a sentinel instead: -1 from inserts, false from updates and
 * deletes, null from most getters, and an empty list from the KlasseRegView queries. Deletes
 * refuse rows that other tables still reference, and fillKlasseReg rebuilds the KlasseReg table
 * from Resultat after clearKlasseReg empties it.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using SyneTro;
using Microsoft.EntityFrameworkCore;
using System.ServiceModel;
using WelveVio;
using static SyneTro.KlasseReg;

namespace SyraDor {
    /// <summary>
    /// implementertation av interface iSyraDor (wcf kontrakt)
    /// </summary>
    public partial class SyraDor : iSyraDor {

        /// <summary>
        /// SaveChanges runs before broadcast and return because the store assigns baneType.Id
        /// during the save; the returned Id is that generated key, or -1 when adding or saving
        /// throws.
        /// </summary>
        public int insertBaneType(BaneType baneType) {
            try {
                using (Ctx ctx = new Ctx()) {
                    ctx.BaneType.Add(baneType);
                    ctx.SaveChanges();
                    broadcast(-1, dbObj.baneType, dbChangeType.insert, baneType.Id, baneType.navn, 0, 0);
                    return baneType.Id;
                }
            } catch (Exception e) { sendErrorMsg("SyraDor.SyraDor:insertBaneType: " + e.ToString()); }
            return -1;
        } // insertBaneType

        /// <summary>
        /// Any checks existence without loading an entity into the context, so Attach does not
        /// clash with an already tracked instance of the same key. Marking the entry Modified makes
        /// SaveChanges write every column from the passed object, not just the changed ones. The
        /// method returns false when no row has that Id.
        /// </summary>
        public bool updateBaneType(BaneType baneType) {
            try {
                using (var ctx = new Ctx()) {
                    if (!ctx.BaneType.Any(p => p.Id == baneType.Id)) return false;
                    ctx.BaneType.Attach(baneType);
                    ctx.Entry(baneType).State = EntityState.Modified;
                    ctx.SaveChanges();
                    broadcast(-1, dbObj.baneType, dbChangeType.update, baneType.Id, baneType.navn, 0, 0);
                    return true;
                }
            } catch (Exception e) { sendErrorMsg("SyraDor.SyraDor:updateBaneType: " + e.ToString()); }
            return false;
        } // updateBaneType

        /// <summary>
        /// Returns false when the id is unknown or when any Bane or HovedOvelse row still uses this
        /// type, so a referenced type is never removed. The delete broadcast sends an empty name
        /// because the row is gone.
        /// </summary>
        public bool deleteBaneType(int id) {
            try {
                using (var ctx = new Ctx()) {
                    if (!ctx.BaneType.Any(p => p.Id == id)) return false;
                    if (ctx.Bane.Any(p => p.BaneTypeId == id)) return false;
                    if (ctx.HovedOvelse.Any(p => p.BaneTypeId == id)) return false;
                    ctx.BaneType.Remove(ctx.BaneType.First(p => p.Id == id));
                    ctx.SaveChanges();
                    broadcast(-1, dbObj.baneType, dbChangeType.delete, id, String.Empty, 0, 0);
                    return true;
                }
            } catch (Exception e) { sendErrorMsg("SyraDor.SyraDor:deleteBaneType: " + e.ToString()); }
            return false;
        } // deleteBaneType

        /// <summary>
        /// BaneLok (enebane)
        /// </summary>
        public List<BaneLok> getBaneLok() {
            // ToList runs the query inside the using block; returning the unmaterialized query
            // would fail once the context is disposed. Returns null on error.
            try {
                using (Ctx ctx = new Ctx()) {
                    return ctx.BaneLok.ToList();
                }
            } catch (Exception e) { sendErrorMsg("SyraDor.SyraDor:getBaneLok: " + e.ToString()); }
            return null;
        } // getBaneLok

        /// <summary>
        /// Matches navn exactly, so a null navn or a different spelling gives an empty list rather
        /// than null.
        /// </summary>
        public List<BaneLok> getBaneLokByNavn(string navn) {
            try {
                using (Ctx ctx = new Ctx()) {
                    return ctx.BaneLok.Where(p => p.navn == navn).ToList();
                }
            } catch (Exception e) { sendErrorMsg("SyraDor.SyraDor:getBaneLokByNavn: " + e.ToString()); }
            return null;
        } // getBaneLokByNavn

        /// <summary>
        /// Any runs before First so a missing id returns null instead of making First throw; this
        /// costs two round trips for an existing row.
        /// </summary>
        public BaneLok getBaneLokById(int id) {
            try {
                using (Ctx ctx = new Ctx()) {
                    if (!ctx.BaneLok.Any(p => p.Id == id)) return null;
                    return ctx.BaneLok.First(p => p.Id == id);
                }
            } catch (Exception e) { sendErrorMsg("SyraDor.SyraDor:getBaneLokById: " + e.ToString()); }
            return null;
        } // getBaneLokById

        /// <summary>
        /// Same pattern as insertBaneType: the Id is read after SaveChanges so both the broadcast
        /// and the return value carry the generated key.
        /// </summary>
        public int insertBaneLok(BaneLok baneLok) {
            try {
                using (Ctx ctx = new Ctx()) {
                    ctx.BaneLok.Add(baneLok);
                    ctx.SaveChanges();
                    broadcast(-1, dbObj.baneLok, dbChangeType.insert, baneLok.Id, baneLok.navn, 0, 0);
                    return baneLok.Id;
                }
            } catch (Exception e) { sendErrorMsg("SyraDor.SyraDor:insertBaneLok: " + e.ToString()); }
            return -1;
        } // insertBaneLok

        /// <summary>
        /// Existence is tested with Any, not a loaded entity, so the later Attach is the only
        /// tracked instance of that key.
        /// </summary>
        public bool updateBaneLok(BaneLok baneLok) {
            try {
                using (var ctx = new Ctx()) {
                    if (!ctx.BaneLok.Any(p => p.Id == baneLok.Id)) return false;
                    ctx.BaneLok.Attach(baneLok);
                    ctx.Entry(baneLok).State = EntityState.Modified;
                    ctx.SaveChanges();
                    broadcast(-1, dbObj.baneLok, dbChangeType.update, baneLok.Id, baneLok.navn, 0, 0);
                    return true;
                }
            } catch (Exception e) { sendErrorMsg("SyraDor.SyraDor:updateBaneLok: " + e.ToString()); }
            return false;
        } // updateBaneLok

        /// <summary>
        /// A location is kept while any Bane or Stevne row points at it; in that case, or for an
        /// unknown id, the result is false and nothing is broadcast.
        /// </summary>
        public bool deleteBaneLok(int id) {
            try {
                using (var ctx = new Ctx()) {
                    if (!ctx.BaneLok.Any(p => p.Id == id)) return false;
                    if (ctx.Bane.Any(p => p.BaneLokId == id)) return false;
                    if (ctx.Stevne.Any(p => p.BaneLokId == id)) return false;
                    ctx.BaneLok.Remove(ctx.BaneLok.First(p => p.Id == id));
                    ctx.SaveChanges();
                    broadcast(-1, dbObj.baneLok, dbChangeType.delete, id, String.Empty, 0, 0);
                    return true;
                }
            } catch (Exception e) { sendErrorMsg("SyraDor.SyraDor:deleteBaneLok: " + e.ToString()); }
            return false;
        } // deleteBaneLok

        /// <summary>
        /// Returns every Bane row, or null when the query throws.
        /// </summary>
        public List<Bane> getBane() {
            try {
                using (Ctx ctx = new Ctx()) {
                    return ctx.Bane.ToList();
                }
            } catch (Exception e) { sendErrorMsg("SyraDor.SyraDor:getBane: " + e.ToString()); }
            return null;
        } // getBane

        /// <summary>
        /// Exact name match on navn; returns an empty list when nothing matches and null only on
        /// error.
        /// </summary>
        public List<Bane> getBaneByNavn(string navn) {
            try {
                using (Ctx ctx = new Ctx()) {
                    return ctx.Bane.Where(p => p.navn == navn).ToList();
                }
            } catch (Exception e) { sendErrorMsg("SyraDor.SyraDor:getBaneByNavn: " + e.ToString()); }
            return null;
        } // getBaneByNavn

        /// <summary>
        /// Returns null both for an unknown id and on error, so a caller cannot tell these apart.
        /// </summary>
        public Bane getBaneById(int id) {
            try {
                using (Ctx ctx = new Ctx()) {
                    if (!ctx.Bane.Any(p => p.Id == id)) return null;
                    return ctx.Bane.First(p => p.Id == id);
                }
            } catch (Exception e) { sendErrorMsg("SyraDor.SyraDor:getBaneById: " + e.ToString()); }
            return null;
        } // getBaneById

        /// <summary>
        /// Finds the Bane rows that fit a given event definition at a meet: the meet supplies the
        /// location, and the event definition's main event supplies the lane type. Example:
        /// stevneId 5 with BaneLokId 2 and ovelseDef 9 whose HovedOvelse 3 has BaneTypeId 4 gives
        /// all Bane rows with BaneTypeId 4 and BaneLokId 2.
        /// </summary>
        public List<Bane> getBaneByStevneOvelseDef(int stevneId, int ovelseDef) {
            try {
                using (Ctx ctx = new Ctx()) {
                    if (!ctx.Stevne.Any(p => p.Id == stevneId)) return null;
                    if (!ctx.OvelseDef.Any(p => p.Id == ovelseDef)) return null;
                    int baneLokId = ctx.Stevne.First(p => p.Id == stevneId).BaneLokId;
                    int hovedOvelse = ctx.OvelseDef.First(p => p.Id == ovelseDef).HovedOvelseId;
                    // The HovedOvelse row is not checked with Any first; if it is missing, First
                    // throws and the catch makes the method return null.
                    int baneTypeId = ctx.HovedOvelse.First(p => p.Id == hovedOvelse).BaneTypeId;
                    return ctx.Bane.Where(p => p.BaneTypeId == baneTypeId && p.BaneLokId == baneLokId).ToList();
                }
            } catch (Exception e) { sendErrorMsg("SyraDor.SyraDor:getBaneByStevneOvelseDef: " + e.ToString()); }
            return null;
        } // getBaneByStevneOvelseDef

        /// <summary>
        /// Returns the generated Id after the save, or -1 on error.
        /// </summary>
        public int insertBane(Bane bane) {
            try {
                using (Ctx ctx = new Ctx()) {
                    ctx.Bane.Add(bane);
                    ctx.SaveChanges();
                    broadcast(-1, dbObj.bane, dbChangeType.insert, bane.Id, bane.navn, 0, 0);
                    return bane.Id;
                }
            } catch (Exception e) { sendErrorMsg("SyraDor.SyraDor:insertBane: " + e.ToString()); }
            return -1;
        } // insertBane

        /// <summary>
        /// Overwrites all columns of the stored row with the passed object and broadcasts the
        /// update; returns false for an unknown Id.
        /// </summary>
        public bool updateBane(Bane bane) {
            try {
                using (var ctx = new Ctx()) {
                    if (!ctx.Bane.Any(p => p.Id == bane.Id)) return false;
                    ctx.Bane.Attach(bane);
                    ctx.Entry(bane).State = EntityState.Modified;
                    ctx.SaveChanges();
                    broadcast(-1, dbObj.bane, dbChangeType.update, bane.Id, bane.navn, 0, 0);
                    return true;
                }
            } catch (Exception e) { sendErrorMsg("SyraDor.SyraDor:updateBane: " + e.ToString()); }
            return false;
        } // updateBane

        /// <summary>
        /// Bane rows carry no reference checks here, so any existing id is removed and broadcast as
        /// deleted.
        /// </summary>
        public bool deleteBane(int id) {
            try {
                using (var ctx = new Ctx()) {
                    if (!ctx.Bane.Any(p => p.Id == id)) return false;
                    ctx.Bane.Remove(ctx.Bane.First(p => p.Id == id));
                    ctx.SaveChanges();
                    broadcast(-1, dbObj.bane, dbChangeType.delete, id, String.Empty, 0, 0);
                    return true;
                }
            } catch (Exception e) { sendErrorMsg("SyraDor.SyraDor:deleteBane: " + e.ToString()); }
            return false;
        } // deleteBane

        /// <summary>
        /// Returns all registrations as stored entities, or null on error.
        /// </summary>
        public List<KlasseReg> getKlasseReg() {
            try {
                using (Ctx ctx = new Ctx()) {
                    var klasseRegs = ctx.KlasseReg.ToList();
                    return klasseRegs;
                }
            } catch (Exception e) { sendErrorMsg("SyraDor.SyraDor:getKlasseReg: " + e.ToString()); }
            return null;
        } // getKlasseReg

        /// <summary>
        /// Same Any-then-First pattern as the other id lookups, returning null for an unknown id.
        /// </summary>
        public KlasseReg getKlasseRegById(int id) {
            try {
                using (Ctx ctx = new Ctx()) {
                    if (!ctx.KlasseReg.Any(p => p.Id == id)) return null;
                    return ctx.KlasseReg.First(p => p.Id == id);
                }
            } catch (Exception e) { sendErrorMsg("SyraDor.SyraDor:getKlasseRegById: " + e.ToString()); }
            return null;
        } // getKlasseRegById

        /// <summary>
        /// The projection is translated into the SQL query, so the Deltaker, OvelseDef and Klasse
        /// names come through joins without loading those entities. Unlike the filtered variants
        /// below, this one also fills deltakerId. Returns an empty list on error, not null.
        /// </summary>
        public List<KlasseRegView> getKlasseRegView() {
            try {
                using (Ctx ctx = new Ctx()) {
                    var klasseRegs = from p in ctx.KlasseReg select new KlasseRegView {
                                         Id = p.Id,
                                         deltakerId = p.DeltakerId,
                                         fnavn = p.Deltaker.fnavn,
                                         enavn = p.Deltaker.enavn,
                                         ovelse = p.OvelseDef.navn,
                                         klasse = p.Klasse.navn
                                     };
                    return klasseRegs.ToList();
                }
            } catch (Exception e) { sendErrorMsg("SyraDor.SyraDor:getKlasseRegView: " + e.ToString()); }
            return new List<KlasseRegView>();
        } // getKlasseRegView

        /// <summary>
        /// Keeps registrations for one event definition and sorts them by class name inside the
        /// query before ToList.
        /// </summary>
        public List<KlasseRegView> getKlasseRegViewByOvelseDefId(int ovelseDefId) {
            try {
                using (Ctx ctx = new Ctx()) {
                    var klasseRegs = (from p in ctx.KlasseReg
                                      where p.OvelseDefId == ovelseDefId
                                      select new KlasseRegView {
                                          Id = p.Id,
                                          fnavn = p.Deltaker.fnavn,
                                          enavn = p.Deltaker.enavn,
                                          ovelse = p.OvelseDef.navn,
                                          klasse = p.Klasse.navn
                                      }).OrderBy(v => v.klasse);
                    return klasseRegs.ToList();
                }
            } catch (Exception e) { sendErrorMsg("SyraDor.SyraDor:getKlasseRegViewByOvelseDefId: " + e.ToString()); }
            return new List<KlasseRegView>();
        } // getKlasseRegViewByOvelseDefId

        /// <summary>
        /// Keeps registrations for one participant and sorts them by event name; deltakerId is not
        /// copied into the view rows.
        /// </summary>
        public List<KlasseRegView> getKlasseRegViewByDeltakerId(int deltakerId) {
            try {
                using (Ctx ctx = new Ctx()) {
                    var klasseRegs = (from p in ctx.KlasseReg
                                      where p.DeltakerId == deltakerId
                                      select new KlasseRegView {
                                          Id = p.Id,
                                          fnavn = p.Deltaker.fnavn,
                                          enavn = p.Deltaker.enavn,
                                          ovelse = p.OvelseDef.navn,
                                          klasse = p.Klasse.navn
                                      }).OrderBy(v => v.ovelse);
                    return klasseRegs.ToList();
                }
            } catch (Exception e) { sendErrorMsg("SyraDor.SyraDor:getKlasseRegViewByDeltakerId: " + e.ToString()); }
            return new List<KlasseRegView>();
        } // getKlasseRegViewByDeltakerId

        /// <summary>
        /// Returns the KlasseId of the first registration for the event and participant pair, or -1
        /// when none exists or the query throws.
        /// </summary>
        public int checkKlasseRegExist(int ovelseDefId, int deltakerId) {
            try {
                using (Ctx ctx = new Ctx()) {
                    if (ctx.KlasseReg.Any(p => p.OvelseDefId == ovelseDefId && p.DeltakerId == deltakerId))
                        return ctx.KlasseReg.First(p => p.OvelseDefId == ovelseDefId && p.DeltakerId == deltakerId).KlasseId;
                    else
                        return -1;
                }
            } catch (Exception e) { sendErrorMsg("SyraDor.SyraDor:checkKlasseRegExist: " + e.ToString()); }
            return -1;
        } // checkKlasseRegExist

        /// <summary>
        /// Rebuilds every class registration from the results. clearKlasseReg uses its own context
        /// and its return value is ignored, so the fill still runs if clearing fails; rows left
        /// over are then found by the store check in the loop and their pairs are skipped. Returns
        /// true after one SaveChanges, false on error.
        /// </summary>
        public bool fillKlasseReg() {
            try {
                // fjerne alle records..
                clearKlasseReg();
                // hente ut data fra Resultat og sette opp KlasseReg..
                using (Ctx ctx = new Ctx()) {
                    // The results are fully loaded with ToList first, so the Any queries inside
                    // the loop do not run while a query on the same context is still open.
                    foreach (Resultat rec in ctx.Resultat.ToList()) {
                        // Only one class registration is kept per participant and event: a result
                        // is skipped when the store or this run already holds a registration for that pair.
                        if (!ctx.KlasseReg.Any(p => p.OvelseDefId == rec.OvelseDefId && p.DeltakerId == rec.DeltakerId)
                            && !ctx.KlasseReg.Local.Any(p => p.OvelseDefId == rec.OvelseDefId && p.DeltakerId == rec.DeltakerId)) {
                            // Results with KlasseId 1 add nothing and are not recorded in Local.
                            // Example: results (deltaker 7, øvelse 3, klasse 1) then (7, 3, 4)
                            // give one registration with KlasseId 4.
                            if (rec.KlasseId != 1) {
                                ctx.KlasseReg.Add(new KlasseReg {
                                    DeltakerId = rec.DeltakerId,
                                    OvelseDefId = rec.OvelseDefId,
                                    KlasseId = rec.KlasseId
                                });
                            }
                        }
                    } // foreach
                    // Nothing is written until this single save, which is why the store query in
                    // the loop cannot see rows added in this run and the Local check is needed.
                    ctx.SaveChanges();
                    return true;
                }
            } catch (Exception e) { sendErrorMsg("SyraDor.SyraDor:fillKlasseReg: " + e.ToString()); }
            return false;
        } // fillKlasseReg

        /// <summary>
        /// Upsert keyed on the participant and event pair: adds a row when none exists, or else
        /// changes KlasseId on the first matching row, which the context tracks. The method returns
        /// nothing and reports errors only through sendErrorMsg, so callers cannot detect a
        /// failure.
        /// </summary>
        public void insertOrUpdateKlasseReg(int deltakerId, int ovelseDefId, int klasseId) {
            try {
                using (Ctx ctx = new Ctx()) {
                    if (!ctx.KlasseReg.Any(p => p.DeltakerId == deltakerId && p.OvelseDefId == ovelseDefId))
                        ctx.KlasseReg.Add(new KlasseReg {
                            DeltakerId = deltakerId,
                            OvelseDefId = ovelseDefId,
                            KlasseId = klasseId
                        });
                    else
                        ctx.KlasseReg.First(p => p.DeltakerId == deltakerId && p.OvelseDefId == ovelseDefId).KlasseId = klasseId;
                    ctx.SaveChanges();
                }
            } catch (Exception e) { sendErrorMsg("SyraDor.SyraDor:insertOrUpdateKlasseReg: " + e.ToString()); }
        } // insertOrUpdateKlasseReg

        /// <summary>
        /// Adds the registration as given, without checking for an existing pair, and returns the
        /// generated Id or -1.
        /// </summary>
        public int insertKlasseReg(KlasseReg klasseReg) {
            try {
                using (Ctx ctx = new Ctx()) {
                    ctx.KlasseReg.Add(klasseReg);
                    ctx.SaveChanges();
                    return klasseReg.Id;
                }
            } catch (Exception e) { sendErrorMsg("SyraDor.SyraDor:insertKlasseReg: " + e.ToString()); }
            return -1;
        } // insertKlasseReg

        /// <summary>
        /// Same attach-and-mark-Modified update as the lane types, without a broadcast; returns
        /// false for an unknown Id.
        /// </summary>
        public bool updateKlasseReg(KlasseReg klasseReg) {
            try {
                using (var ctx = new Ctx()) {
                    if (!ctx.KlasseReg.Any(p => p.Id == klasseReg.Id)) return false;
                    ctx.KlasseReg.Attach(klasseReg);
                    ctx.Entry(klasseReg).State = EntityState.Modified;
                    ctx.SaveChanges();
                    return true;
                }
            } catch (Exception e) { sendErrorMsg("SyraDor.SyraDor:updateKlasseReg: " + e.ToString()); }
            return false;
        } // updateKlasseReg

        /// <summary>
        /// Removes one registration by key; returns false when the id is unknown.
        /// </summary>
        public bool deleteKlasseReg(int id) {
            try {
                using (var ctx = new Ctx()) {
                    if (!ctx.KlasseReg.Any(p => p.Id == id)) return false;
                    ctx.KlasseReg.Remove(ctx.KlasseReg.First(p => p.Id == id));
                    ctx.SaveChanges();
                    return true;
                }
            } catch (Exception e) { sendErrorMsg("SyraDor.SyraDor:deleteKlasseReg: " + e.ToString()); }
            return false;
        } // deleteKlasseReg

        /// <summary>
        /// Returns false when the participant has no registrations; otherwise RemoveRange loads
        /// every matching row and all of them are deleted in one save.
        /// </summary>
        public bool deleteKlasseRegByDeltakerId(int deltakerId) {
            try {
                using (var ctx = new Ctx()) {
                    if (!ctx.KlasseReg.Any(p => p.DeltakerId == deltakerId)) return false;
                    ctx.KlasseReg.RemoveRange(ctx.KlasseReg.Where(p => p.DeltakerId == deltakerId));
                    ctx.SaveChanges();
                    return true;
                }
            } catch (Exception e) { sendErrorMsg("SyraDor.SyraDor:deleteKlasseRegByDeltakerId: " + e.ToString()); }
            return false;
        } // deleteKlasseRegByDeltakerId

        /// <summary>
        /// Loads every KlasseReg row into the context and deletes them in one save; an empty table
        /// still returns true.
        /// </summary>
        public bool clearKlasseReg() {
            try {
                using (var ctx = new Ctx()) {
                    ctx.KlasseReg.RemoveRange(ctx.KlasseReg);
                    ctx.SaveChanges();
                    return true;
                }
            } catch (Exception e) { sendErrorMsg("SyraDor.SyraDor:clearKlasseReg: " + e.ToString()); }
            return false;
        } // clearKlasseReg

    } // class SyraDor
} // namespace SyraDor
