/*
 * Serves the service's read and write calls for districts, kretser, premiering settings and
 * per-stevne premiering, plus a few result and live views assembled from other lookups. Each
 * method opens its own short-lived SyneTro.Ctx, so no tracked entities or state are shared between
 * calls. Lookups test with Any before fetching with First. Inserts, updates and deletes that
 * succeed then call broadcast with the object kind, change type and id so other parties can react.
 * Exceptions are never thrown to the caller: they go to sendErrorMsg, and the method returns a
 * fallback of null, -1, false or an empty object, depending on its return type.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace SyraDor
{
    public partial class SyraDor : iSyraDor
    {
        #region ResultatViewManager

        /// <summary>
        /// Fills each part of the result-manager view with a separate lookup by arrangement id,
        /// plus the global exercise-definition and class lists. If any lookup throws, the parts
        /// already filled are thrown away and the caller gets an empty ResultatViewManager.
        /// </summary>
        public SyneTro.ResultatViewManager getResViewManagerData(int arrId)
        {
            try
            {
                SyneTro.ResultatViewManager rs = new SyneTro.ResultatViewManager();
                rs.arr = getArrangementById(arrId);
                rs.startLagList = getStartLagByArrId(arrId);
                rs.stevneList = getStevneByArrId(arrId);
                rs.resultatList = getResultatByArrId(arrId);
                rs.resultatListView = getResultatViewByArrangement(arrId, true);
                rs.ovelseDefList = getOvelseDef();
                rs.klasseList = getKlasse();
                rs.mKlasseList = getMklasse();
                return rs;
            }
            catch (Exception ex)
            {
                sendErrorMsg("SyraDor.SyraDor:getResViewManagerData: " + ex.ToString());
                return new SyneTro.ResultatViewManager();
            }
        }

        /// <summary>
        /// Resolves the start team's main exercise to get its ranking id, then adds the highest
        /// series count and the result rows for that team. If either lookup yields null, the
        /// property access throws, and the catch returns an empty ResultatViewResTable.
        /// </summary>
        public SyneTro.ResultatViewResTable getResViewResTableData(int startLagId)
        {
            try
            {
                SyneTro.ResultatViewResTable ret = new SyneTro.ResultatViewResTable();
                SyneTro.StartLag sl = getStartLagById(startLagId);
                SyneTro.HovedOvelse ho = getHovedOvelseById(sl.HovedOvelseId);
                ret.rangId = ho.RangeringId;
                ret.seriesCount = getMaxSeriesCountByStartLag(startLagId);
                ret.resultResTableSlList = getResultatViewResTableByStartLag(startLagId);
                return ret;
            }
            catch (Exception ex)
            {
                sendErrorMsg("SyraDor.SyraDor:getResViewResTableData: " + ex.ToString());
                return new SyneTro.ResultatViewResTable();
            }
        }

        /// <summary>
        /// Reads two independent options in one context. These are the class a participant already
        /// registered for this exercise definition, and the definition's klasseforing flag. Either
        /// field keeps its default when no matching row exists, so a caller cannot tell "not
        /// registered" apart from a default value.
        /// </summary>
        public SyneTro.KlasseRegViewSelectKlasse getKlasseRegOptions(int ovelseDefId, int deltakerId)
        {
            try
            {
                using (SyneTro.Ctx ctx = new SyneTro.Ctx())
                {
                    SyneTro.KlasseRegViewSelectKlasse ret = new SyneTro.KlasseRegViewSelectKlasse();
                    // Any followed by First runs two queries. With several registrations for the
                    // same pair, the first row returned decides klasseId.
                    if (ctx.KlasseReg.Any(p => p.OvelseDefId == ovelseDefId && p.DeltakerId == deltakerId))
                    {
                        ret.klasseId = ctx.KlasseReg.Where(p => p.OvelseDefId == ovelseDefId && p.DeltakerId == deltakerId).First().KlasseId;
                    }
                    if (ctx.OvelseDef.Any(p => p.Id == ovelseDefId))
                    {
                        ret.klasseforing = ctx.OvelseDef.Where(p => p.Id == ovelseDefId).First().klasseforing;
                    }
                    return ret;
                }
            }
            catch (Exception ex)
            {
                sendErrorMsg("SyraDor.SyraDor:getKlasseRegOptions: " + ex.ToString());
                return new SyneTro.KlasseRegViewSelectKlasse();
            }
        }

        /// <summary>
        /// Combines the arrangement's stevner, its live result view and the live profiles. If any
        /// of the three lookups throws, an empty ArrangementLiveView is returned instead of a
        /// partial one.
        /// </summary>
        public SyneTro.ArrangementLiveView getArrangementLiveView(int arrId)
        {
            try
            {
                using (SyneTro.Ctx ctx = new SyneTro.Ctx())
                {
                    SyneTro.ArrangementLiveView ret = new SyneTro.ArrangementLiveView();
                    ret.stevneList = getStevneByArrId(arrId);
                    ret.resList = getResultatViewLive(arrId);
                    ret.profilList = getLiveProfil();
                    return ret;
                }
            }
            catch (Exception ex)
            {
                sendErrorMsg("SyraDor.SyraDor:getArrangementLiveView: " + ex.ToString());
                return new SyneTro.ArrangementLiveView();
            }
        }

        /// <summary>
        /// Takes a single stevne id but returns every stevne of the arrangement it belongs to,
        /// along with the live profiles. An unknown stevne id gives an empty view, not null.
        /// </summary>
        public SyneTro.ArrangementViewStevneProfil getArrangementStevneProfil(int stevneId)
        {
            try
            {
                using (SyneTro.Ctx ctx = new SyneTro.Ctx())
                {
                    SyneTro.ArrangementViewStevneProfil ret = new SyneTro.ArrangementViewStevneProfil();
                    if (!ctx.Stevne.Any(p => p.Id == stevneId))
                    {
                        return ret;
                    }
                    // ArrangementId is read from the entity, and the sibling stevner are then
                    // loaded through getStevneByArrId, which is a separate lookup.
                    SyneTro.Stevne st = ctx.Stevne.Where(p => p.Id == stevneId).First();
                    ret.stevneList = getStevneByArrId(st.ArrangementId);
                    ret.profilList = getLiveProfil();
                    return ret;
                }
            }
            catch (Exception ex)
            {
                sendErrorMsg("SyraDor.SyraDor:getArrangementStevneProfil: " + ex.ToString());
                return new SyneTro.ArrangementViewStevneProfil();
            }
        }

        #endregion

        #region Distrikt

        /// <summary>
        /// Sorted by navn in the database query. On failure this returns null rather than an empty
        /// list, so callers must check for null.
        /// </summary>
        public List<SyneTro.Distrikt> getDistrikt()
        {
            try
            {
                using(SyneTro.Ctx ctx = new SyneTro.Ctx())
                {
                    return ctx.Distrikt.OrderBy(p => p.navn).ToList();
                }
            }
            catch (Exception ex)
            {
                sendErrorMsg("SyraDor.SyraDor:getDistrikt: " + ex.ToString());
                return null;
            }
        }

        /// <summary>
        /// Looks up by the external pelnetiaId, not the local primary key. When several rows share that
        /// value, the first one returned is used.
        /// </summary>
        public SyneTro.Distrikt getDistriktByPelnetiaId(int id)
        {
            try
            {
                using(SyneTro.Ctx ctx = new SyneTro.Ctx())
                {
                    if (!ctx.Distrikt.Any(p => p.pelnetiaId == id))
                    {
                        return null;
                    }
                    return ctx.Distrikt.Where(p => p.pelnetiaId == id).First();
                }
            }
            catch (Exception ex)
            {
                sendErrorMsg("SyraDor.SyraDor:getDistriktByPelnetiaId: " + ex.ToString());
                return null;
            }
        }

        /// <summary>
        /// Returns null both when the id does not exist and when the query fails; the two cases are
        /// told apart only by the error message.
        /// </summary>
        public SyneTro.Distrikt getDistriktById(int id)
        {
            try
            {
                using (SyneTro.Ctx ctx = new SyneTro.Ctx())
                {
                    if (!ctx.Distrikt.Any(p => p.Id == id))
                    {
                        return null;
                    }
                    return ctx.Distrikt.Where(p => p.Id == id).First();
                }
            }
            catch (Exception ex)
            {
                sendErrorMsg("SyraDor.SyraDor:getDistriktById: " + ex.ToString());
                return null;
            }
        }

        /// <summary>
        /// After SaveChanges, EF fills in the generated key on the passed-in object, so distrikt.Id
        /// is the new row's id. That value is both broadcast and returned; -1 means the save
        /// failed.
        /// </summary>
        public int insertDistrikt(SyneTro.Distrikt distrikt)
        {
            try
            {
                using (SyneTro.Ctx ctx = new SyneTro.Ctx())
                {
                    ctx.Distrikt.Add(distrikt);
                    ctx.SaveChanges();
                    // The broadcast happens only after a successful save. If the save throws, no
                    // change notice is sent.
                    broadcast(-1, WelveVio.dbObj.distrikt, WelveVio.dbChangeType.create, distrikt.Id, distrikt.navn, 0, 0);
                    return distrikt.Id;
                }
            }
            catch (Exception ex)
            {
                sendErrorMsg("SyraDor.SyraDor:insertDistrikt: " + ex.ToString());
                return -1;
            }
        }

        /// <summary>
        /// Replaces every column of the stored row with the values of the given object, so the
        /// caller must pass a fully populated entity, not a partial one.
        /// </summary>
        public bool updateDistrikt(SyneTro.Distrikt distrikt)
        {
            try
            {
                using (SyneTro.Ctx ctx = new SyneTro.Ctx())
                {
                    // This Any check does not track an entity, so the following Attach in the same
                    // context does not clash with an already tracked instance of the same key.
                    if(!ctx.Distrikt.Any(p => p.Id == distrikt.Id))
                    {
                        return false;
                    }
                    ctx.Distrikt.Attach(distrikt);
                    // Marking the entity Modified makes SaveChanges write all properties, whether
                    // or not they changed.
                    ctx.Entry(distrikt).State = Microsoft.EntityFrameworkCore.EntityState.Modified;
                    ctx.SaveChanges();
                    broadcast(-1, WelveVio.dbObj.distrikt, WelveVio.dbChangeType.update, distrikt.Id, distrikt.navn, 0, 0);
                    return true;
                }
            }
            catch (Exception ex)
            {
                sendErrorMsg("SyraDor.SyraDor:updateDistrikt: " + ex.ToString());
                return false;
            }
        }

        /// <summary>
        /// Loads the row before removing it, because Remove needs a tracked entity. The delete
        /// broadcast sends an empty name since the row no longer exists.
        /// </summary>
        public bool deleteDistrikt(int id)
        {
            try
            {
                using (SyneTro.Ctx ctx = new SyneTro.Ctx())
                {
                    if(!ctx.Distrikt.Any(p => p.Id == id))
                    {
                        return false;
                    }
                    ctx.Distrikt.Remove(ctx.Distrikt.Where(p => p.Id == id).First());
                    ctx.SaveChanges();
                    broadcast(-1, WelveVio.dbObj.distrikt, WelveVio.dbChangeType.delete, id, string.Empty, 0, 0);
                    return true;
                }
            }
            catch (Exception ex)
            {
                sendErrorMsg("SyraDor.SyraDor:deleteDistrikt: " + ex.ToString());
                return false;
            }
        }

        #endregion

        #region Krets

        /// <summary>
        /// Sorted by lid, unlike districts, which are sorted by name. Returns null on failure.
        /// </summary>
        public List<SyneTro.Krets> getKrets()
        {
            try
            {
                using(SyneTro.Ctx ctx = new SyneTro.Ctx())
                {
                    return ctx.Krets.OrderBy(p => p.lid).ToList();
                }
            }
            catch (Exception ex)
            {
                sendErrorMsg("SyraDor.SyraDor:getKrets: " + ex.ToString());
                return null;
            }
        }

        /// <summary>
        /// Uses == on lid; a null argument matches only rows whose lid is null when EF translates
        /// the comparison.
        /// </summary>
        public SyneTro.Krets getKretsByLid(string id)
        {
            try
            {
                using(SyneTro.Ctx ctx = new SyneTro.Ctx())
                {
                    if (!ctx.Krets.Any(p => p.lid == id))
                    {
                        return null;
                    }
                    return ctx.Krets.Where(p => p.lid == id).First();
                }
            }
            catch (Exception ex)
            {
                sendErrorMsg("SyraDor.SyraDor:getKretsByLid: " + ex.ToString());
                return null;
            }
        }

        /// <summary>
        /// Unlike getDistriktByPelnetiaId, this matches pelnetiaId as a string. With duplicates,
        /// the first row returned is used.
        /// </summary>
        public SyneTro.Krets getKretsByPelnetiaId(string id)
        {
            try
            {
                using(SyneTro.Ctx ctx = new SyneTro.Ctx())
                {
                    if (!ctx.Krets.Any(p => p.pelnetiaId.Equals(id)))
                    {
                        return null;
                    }
                    return ctx.Krets.Where(p => p.pelnetiaId.Equals(id)).First();
                }
            }
            catch (Exception ex)
            {
                sendErrorMsg("SyraDor.SyraDor:getKretsByPelnetiaId: " + ex.ToString());
                return null;
            }
        }

        /// <summary>
        /// Same Any-then-First pattern as the other lookups, keyed on sa2Id.
        /// </summary>
        public SyneTro.Krets getKretsBySa2Id(string sa2Id)
        {
            try
            {
                using (SyneTro.Ctx ctx = new SyneTro.Ctx())
                {
                    if (!ctx.Krets.Any(p => p.sa2Id.Equals(sa2Id)))
                    {
                        return null;
                    }
                    return ctx.Krets.Where(p => p.sa2Id.Equals(sa2Id)).First();
                }
            }
            catch (Exception ex)
            {
                sendErrorMsg("SyraDor.SyraDor:getKretsBySa2Id: " + ex.ToString());
                return null;
            }
        }

        public SyneTro.Krets getKretsById(int id)
        {
            try
            {
                using (SyneTro.Ctx ctx = new SyneTro.Ctx())
                {
                    if (!ctx.Krets.Any(p => p.Id == id))
                    {
                        return null;
                    }
                    return ctx.Krets.Where(p => p.Id == id).First();
                }
            }
            catch (Exception ex)
            {
                sendErrorMsg("SyraDor.SyraDor:getKretsById: " + ex.ToString());
                return null;
            }
        }

        /// <summary>
        /// Existence test only. It returns false both when no krets has that lid and when the query
        /// throws.
        /// </summary>
        public bool checkKretsByLid(string id)
        {
            try
            {
                using (SyneTro.Ctx ctx = new SyneTro.Ctx())
                {
                    return ctx.Krets.Any(p => p.lid == id);
                }
            }
            catch (Exception ex)
            {
                sendErrorMsg("SyraDor.SyraDor:checkKretsByPelnetiaId: " + ex.ToString());
                return false;
            }
        }

        /// <summary>
        /// Stamps oppdatert with the local time as text (hours:minutes, then day.month.four-digit
        /// year) before saving. This overwrites any value the caller set on the object.
        /// </summary>
        public int insertKrets(SyneTro.Krets krets)
        {
            try
            {
                using (SyneTro.Ctx ctx = new SyneTro.Ctx())
                {
                    // The stamp is a formatted string, not a DateTime, so sorting or comparing it
                    // as text does not follow time order.
                    krets.oppdatert = DateTime.Now.ToString("HH:mm dd.MM.yyyy");
                    ctx.Krets.Add(krets);
                    ctx.SaveChanges();
                    broadcast(-1, WelveVio.dbObj.krets, WelveVio.dbChangeType.create, krets.Id, krets.navn, 0, 0);
                    return krets.Id;
                }
            }
            catch (Exception ex)
            {
                sendErrorMsg("SyraDor.SyraDor:insertKrets: " + ex.ToString());
                return -1;
            }
        }

        /// <summary>
        /// Runs the same save as updateKretsNoNotify and adds a change broadcast only when that
        /// save reports success. A missing id or a failed save returns false with no notice.
        /// </summary>
        public bool updateKrets(SyneTro.Krets krets)
        {
            try
            {
                if (updateKretsNoNotify(krets))
                {
                    broadcast(-1, WelveVio.dbObj.krets, WelveVio.dbChangeType.update, krets.Id, krets.navn, 0, 0);
                    return true;
                }
                return false;
            }
            catch (Exception ex)
            {
                sendErrorMsg("SyraDor.SyraDor:updateKrets: " + ex.ToString());
                return false;
            }
        }

        /// <summary>
        /// Lets a caller update a krets without sending a change notice, for example during bulk
        /// work. The caller's object is changed in place: oppdatert gets the new timestamp.
        /// </summary>
        public bool updateKretsNoNotify(SyneTro.Krets krets)
        {
            try
            {
                using (SyneTro.Ctx ctx = new SyneTro.Ctx())
                {
                    if(!ctx.Krets.Any(p => p.Id == krets.Id))
                    {
                        return false;
                    }
                    krets.oppdatert = DateTime.Now.ToString("HH:mm dd.MM.yyyy");
                    // Attach and Modified write every column. Any field the caller left empty on
                    // the object is written as empty too.
                    ctx.Krets.Attach(krets);
                    ctx.Entry(krets).State = Microsoft.EntityFrameworkCore.EntityState.Modified;
                    ctx.SaveChanges();
                    return true;
                }
            }
            catch (Exception ex)
            {
                sendErrorMsg("SyraDor.SyraDor:updateKretsNoNotify: " + ex.ToString());
                return false;
            }
        }

        /// <summary>
        /// Same delete-then-notify flow as deleteDistrikt. The broadcast carries only the id and an
        /// empty name.
        /// </summary>
        public bool deleteKrets(int id)
        {
            try
            {
                using (SyneTro.Ctx ctx = new SyneTro.Ctx())
                {
                    if(!ctx.Krets.Any(p => p.Id == id))
                    {
                        return false;
                    }
                    ctx.Krets.Remove(ctx.Krets.Where(p => p.Id == id).First());
                    ctx.SaveChanges();
                    broadcast(-1, WelveVio.dbObj.krets, WelveVio.dbChangeType.delete, id, string.Empty, 0, 0);
                    return true;
                }
            }
            catch (Exception ex)
            {
                sendErrorMsg("SyraDor.SyraDor:deleteKrets: " + ex.ToString());
                return false;
            }
        }

        #endregion

        #region Premiering

        /// <summary>
        /// Loads the whole Premiering table first, then sorts by navn in memory with LINQ to
        /// Objects rather than in the database. Returns null on failure.
        /// </summary>
        public List<SyneTro.Premiering> getPremiering()
        {
            try
            {
                using (SyneTro.Ctx ctx = new SyneTro.Ctx())
                {
                    return ctx.Premiering.ToList().OrderBy(p => p.navn).ToList();
                }
            }
            catch (Exception ex)
            {
                sendErrorMsg("SyraDor.SyraDor:getPremiering: " + ex.ToString());
                return null;
            }
        }

        /// <summary>
        /// Returns null when the id is unknown or the query fails.
        /// </summary>
        public SyneTro.Premiering getPremieringById(int id)
        {
            try
            {
                using (SyneTro.Ctx ctx = new SyneTro.Ctx())
                {
                    if (!ctx.Premiering.Any(p => p.Id == id))
                    {
                        return null;
                    }
                    return ctx.Premiering.Where(p => p.Id == id).First();
                }
            }
            catch (Exception ex)
            {
                sendErrorMsg("SyraDor.SyraDor:getPremieringById: " + ex.ToString());
                return null;
            }
        }

        /// <summary>
        /// Returns the key generated by the database, or -1 if saving fails. No check for duplicate
        /// names or values is made before adding.
        /// </summary>
        public int insertPremiering(SyneTro.Premiering premiering)
        {
            try
            {
                using (SyneTro.Ctx ctx = new SyneTro.Ctx())
                {
                    ctx.Premiering.Add(premiering);
                    ctx.SaveChanges();
                    broadcast(-1, WelveVio.dbObj.premiering, WelveVio.dbChangeType.create, premiering.Id, premiering.navn, 0, 0);
                    return premiering.Id;
                }
            }
            catch (Exception ex)
            {
                sendErrorMsg("SyraDor.SyraDor:insertPremiering: " + ex.ToString());
                return -1;
            }
        }

        /// <summary>
        /// Overwrites all columns of an existing row from the given object. Returns false when the
        /// id is unknown, and in that case no broadcast is sent.
        /// </summary>
        public bool updatePremiering(SyneTro.Premiering premiering)
        {
            try
            {
                using(SyneTro.Ctx ctx = new SyneTro.Ctx())
                {
                    if (!ctx.Premiering.Any(p => p.Id == premiering.Id))
                    {
                        return false;
                    }
                    ctx.Premiering.Attach(premiering);
                    ctx.Entry(premiering).State = Microsoft.EntityFrameworkCore.EntityState.Modified;
                    ctx.SaveChanges();
                    broadcast(-1, WelveVio.dbObj.premiering, WelveVio.dbChangeType.update, premiering.Id, premiering.navn, 0, 0);
                    return true;
                }
            }
            catch (Exception ex)
            {
                sendErrorMsg("SyraDor.SyraDor:updatePremiering: " + ex.ToString());
                return false;
            }
        }

        /// <summary>
        /// Removes the tracked row and broadcasts the delete with an empty name.
        /// </summary>
        public bool deletePremiering(int id)
        {
            try
            {
                using (SyneTro.Ctx ctx = new SyneTro.Ctx())
                {
                    if (!ctx.Premiering.Any(p => p.Id == id))
                    {
                        return false;
                    }
                    ctx.Premiering.Remove(ctx.Premiering.Where(p => p.Id == id).First());
                    ctx.SaveChanges();
                    broadcast(-1, WelveVio.dbObj.premiering, WelveVio.dbChangeType.delete, id, string.Empty, 0, 0);
                    return true;
                }
            }
            catch (Exception ex)
            {
                sendErrorMsg("SyraDor.SyraDor:deletePremiering: " + ex.ToString());
                return false;
            }
        }

        #endregion

        #region PremieringStevne

        /// <summary>
        /// Projects directly into PremieringStevneView inside the query, so only the selected
        /// columns are read. The main exercise's name comes through the HovedOvelse navigation, and
        /// the rows are then sorted by that name. An unknown stevne gives an empty list; a failure
        /// gives null.
        /// </summary>
        public List<SyneTro.PremieringStevneView> getPremieringStevneViewByStevneId(int stevneId)
        {
            try
            {
                using (SyneTro.Ctx ctx = new SyneTro.Ctx())
                {
                    return ctx.PremieringStevne.Where(p => p.StevneId == stevneId).Select(p => new SyneTro.PremieringStevneView()
                    {
                        Id = p.Id,
                        premiestart = p.premiestart,
                        premieandel = p.premieandel,
                        premiebestem = p.premiebestem,
                        premietype = p.premietype,
                        hovedOvelseId = p.HovedOvelseId,
                        hovedOvelseNavn = p.HovedOvelse.navn,
                    }).OrderBy(v => v.hovedOvelseNavn).ToList();
                    
                }
            }
            catch (Exception ex)
            {
                sendErrorMsg("SyraDor.SyraDor:getPremieringStevneViewByStevneId: " + ex.ToString());
                return null;
            }
        }

        /// <summary>
        /// Has no Any guard. When no row has this id, First throws, and the catch logs the error
        /// and returns null. So a missing id is also reported through sendErrorMsg.
        /// </summary>
        public SyneTro.PremieringStevneView getPremieringStevneViewById(int id)
        {
            try
            {
                using (SyneTro.Ctx ctx = new SyneTro.Ctx())
                {
                    return ctx.PremieringStevne.Where(p => p.Id == id).Select(p => new SyneTro.PremieringStevneView()
                    {
                        Id = p.Id,
                        premiestart = p.premiestart,
                        premieandel = p.premieandel,
                        premiebestem = p.premiebestem,
                        premietype = p.premietype,
                        hovedOvelseId = p.HovedOvelseId,
                        hovedOvelseNavn = p.HovedOvelse.navn,
                    }).First();

                }
            }
            catch (Exception ex)
            {
                sendErrorMsg("SyraDor.SyraDor:getPremieringStevneViewById: " + ex.ToString());
                return null;
            }
        }

        /// <summary>
        /// Unlike the other list getters, this returns an empty list both when there are no rows
        /// and when the query fails, so callers never receive null.
        /// </summary>
        public List<SyneTro.PremieringStevne> getPremieringStevneByStevneId(int stevneId)
        {
            try
            {
                using (SyneTro.Ctx ctx = new SyneTro.Ctx())
                {
                    if(!ctx.PremieringStevne.Any(p => p.StevneId == stevneId))
                    {
                        return new List<SyneTro.PremieringStevne>();
                    }
                    return ctx.PremieringStevne.Where(p => p.StevneId == stevneId).ToList();
                }
            }
            catch (Exception ex)
            {
                sendErrorMsg("SyraDor.SyraDor:getPremieringStevneByStevneId: " + ex.ToString());
                return new List<SyneTro.PremieringStevne>();
            }
        }

        /// <summary>
        /// Looks up the single premiering row for one stevne and main exercise pair.
        /// insertPremieringStevne keeps that pair unique as long as rows are added through it.
        /// </summary>
        public SyneTro.PremieringStevne getPremieringStevneByStevneIdOvelseId(int stevneId, int hoOvelseId)
        {
            try
            {
                using (SyneTro.Ctx ctx = new SyneTro.Ctx())
                {
                    if(!ctx.PremieringStevne.Any(p => p.StevneId == stevneId && p.HovedOvelseId == hoOvelseId))
                    {
                        return null;
                    }
                    return ctx.PremieringStevne.Where(p => p.StevneId == stevneId && p.HovedOvelseId == hoOvelseId).First();
                }
            }
            catch (Exception ex)
            {
                sendErrorMsg("SyraDor.SyraDor:getPremieringStevneByStevneIdOvelseId: " + ex.ToString());
                return null;
            }
        }

        /// <summary>
        /// Plain entity lookup by key; null when absent or on error.
        /// </summary>
        public SyneTro.PremieringStevne getPremieringStevneById(int id)
        {
            try
            {
                using (SyneTro.Ctx ctx = new SyneTro.Ctx())
                {
                    if (!ctx.PremieringStevne.Any(p => p.Id == id))
                    {
                        return null;
                    }
                    return ctx.PremieringStevne.Where(p => p.Id == id).First();
                }
            }
            catch (Exception ex)
            {
                sendErrorMsg("SyraDor.SyraDor:getPremieringStevneById: " + ex.ToString());
                return null;
            }
        }

        /// <summary>
        /// Allows one premiering row per combination of stevne and main exercise. A second insert
        /// for the same pair is refused with -1, the same value returned when saving fails, so
        /// callers cannot tell the two apart.
        /// </summary>
        public int insertPremieringStevne(SyneTro.PremieringStevne premieringStevne)
        {
            try
            {
                using (SyneTro.Ctx ctx = new SyneTro.Ctx())
                {
                    // The duplicate check and the Add are separate steps. Two inserts for the same
                    // pair at the same moment can both pass this check unless the database
                    // enforces uniqueness.
                    if(ctx.PremieringStevne.Any(p => p.StevneId == premieringStevne.StevneId && p.HovedOvelseId == premieringStevne.HovedOvelseId))
                    {
                        return -1;
                    }
                    ctx.PremieringStevne.Add(premieringStevne);
                    ctx.SaveChanges();
                    // Unlike the other broadcasts, this passes the StevneId as an extra argument
                    // and an empty name.
                    broadcast(-1, WelveVio.dbObj.premieringStevne, WelveVio.dbChangeType.create, premieringStevne.Id, string.Empty, premieringStevne.StevneId, 0);
                    return premieringStevne.Id;
                }
            }
            catch (Exception ex)
            {
                sendErrorMsg("SyraDor.SyraDor:insertPremieringStevne: " + ex.ToString());
                return -1;
            }
        }

        #endregion
    }
}
