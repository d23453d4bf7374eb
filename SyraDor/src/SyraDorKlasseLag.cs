/*
 * Provides database reads and writes for Klasse, Mklasse, Lag and StartLag records through the Ctx
 * context. Every method except refreshStartLag opens its own short-lived Ctx, so returned entities
 * are detached once the method returns. Most writes are followed by a broadcast naming the table,
 * the change type and the row, and refreshStartLag sends only a broadcastArr with no database
 * access. Any exception is reported through sendErrorMsg and becomes a sentinel result: null for
 * reads, false for checks and updates, -1 for inserts. Deletes are refused while Resultat rows
 * still reference the record.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using WelveVio;
using SyneTro;
using System.ServiceModel;
using Microsoft.EntityFrameworkCore;
using System.ServiceModel.Channels;

namespace SyraDor
{
    public partial class SyraDor : iSyraDor
    {
        // KLASSE handling -------------------------------------------------------------------------
        //------------------------------------------------------------------------------------------
        public bool resetKlasser()
        {
            // Copies default attribute values from DefDbConfig onto stored Klasse and Mklasse rows
            // whose sa2Id matches a default entry. Rows without an sa2Id, or with one not found in
            // the defaults, are left untouched, and no rows are added or removed. An exception
            // before SaveChanges leaves the database unchanged and returns false.
            try
            {
                DefDbConfig defKlasseListe = new DefDbConfig();
                List<Klasse> defKlasser = defKlasseListe.getDefaultKlasseList();
                List<Mklasse> defMklasser = defKlasseListe.getDefaultMKlasseList();

                using (Ctx ctx = new Ctx())
                {
                    // The null and empty filter runs in the database. Each yielded entity is
                    // tracked and edited in place, so SaveChanges below writes only the changed
                    // columns.
                    foreach (Klasse kl in ctx.Klasse.Where(p => p.sa2Id != null && p.sa2Id != string.Empty))
                    {
                        // string.Equals is an ordinal, case-sensitive match. If several defaults
                        // share an sa2Id, First takes the earliest one in list order. Id is never
                        // copied, so each row keeps its own key.
                        if (defKlasser.Any(p => p.sa2Id.Equals(kl.sa2Id)))
                        {
                            Klasse def = defKlasser.First(p => p.sa2Id.Equals(kl.sa2Id));
                            kl.beskyttet = def.beskyttet;
                            kl.guiSort = def.guiSort;
                            kl.KlasseRegister = def.KlasseRegister;
                            kl.navn = def.navn;
                            kl.premiering = def.premiering;
                            kl.rangering = def.rangering;
                            kl.sort = def.sort;
                            kl.lid = def.lid;
                            kl.inrxId = def.inrxId;
                        }
                    }

                    // Same matching as for Klasse, but the copied fields differ: finale,
                    // medaljeJr, omskyting and plToMedal replace KlasseRegister and rangering.
                    foreach (Mklasse kl in ctx.Mklasse.Where(p => p.sa2Id != null && p.sa2Id != string.Empty))
                    {
                        if (defMklasser.Any(p => p.sa2Id.Equals(kl.sa2Id)))
                        {
                            Mklasse def = defMklasser.First(p => p.sa2Id.Equals(kl.sa2Id));
                            kl.beskyttet = def.beskyttet;
                            kl.finale = def.finale;
                            kl.guiSort = def.guiSort;
                            kl.medaljeJr = def.medaljeJr;
                            kl.navn = def.navn;
                            kl.omskyting = def.omskyting;
                            kl.plToMedal = def.plToMedal;
                            kl.sort = def.sort;
                            kl.lid = def.lid;
                            kl.inrxId = def.inrxId;
                            kl.premiering = def.premiering;
                        }
                    }

                    // One SaveChanges commits the Klasse and Mklasse edits together. The two
                    // Replace broadcasts carry no row Id or name. They pass -1 as the first
                    // argument, where Lag changes pass their StevneId.
                    ctx.SaveChanges();
                    broadcast(-1, dbObj.Klasse, dbChangeType.Replace, 0, string.Empty, 0, 0);
                    broadcast(-1, dbObj.Mklasse, dbChangeType.Replace, 0, string.Empty, 0, 0);
                }

                return true;
            }
            catch (Exception ex)
            {
                sendErrorMsg("SyraDor.SyraDor:resetKlasser: " + ex.ToString());
                return false;
            }
        }


        public List<Klasse> getKlasse()
        {
            try
            {
                using (Ctx ctx = new Ctx())
                {
                    // Returns every class ordered by sort. A null result means a failure, not an
                    // empty table, which gives an empty list.
                    List<Klasse> ret = ctx.Klasse.OrderBy(v => v.sort).ToList();
                    return ret;
                }
            }
            catch (Exception ex)
            {
                sendErrorMsg("SyraDor.SyraDor:getKlasse: " + ex.ToString());
                return null;
            }
        }




        public Klasse getKlasseByNavn(string navn)
        {
            try
            {
                using (Ctx ctx = new Ctx())
                {
                    // First throws when no row has this name, so a missing name is reported
                    // through sendErrorMsg and returns null. With duplicate names, whichever row
                    // the database yields first is returned, since no ordering is applied.
                    Klasse ret = ctx.Klasse.First(p => p.navn == navn);
                    return ret;
                }
            }
            catch (Exception ex)
            {
                sendErrorMsg("SyraDor.SyraDor:getKlasseByNavn: " + ex.ToString());
                return null;
            }
        }



        public Klasse getKlasseById(int id)
        {
            try
            {
                using (Ctx ctx = new Ctx())
                {
                    // The Any check lets an unknown id return null quietly instead of throwing in
                    // First and logging an error. This costs a second query.
                    if (ctx.Klasse.Any(p => p.Id == id) == false)
                    {
                        return null;
                    }

                    Klasse ret = ctx.Klasse.First(p => p.Id == id);
                    return ret;
                }
            }
            catch (Exception ex)
            {
                sendErrorMsg("SyraDor.SyraDor:getKlasseById: " + ex.ToString());
                return null;
            }
        }



        public bool checkKlasseExist(string navn)
        {
            try
            {
                using (Ctx ctx = new Ctx())
                {
                    // The name comparison is translated to SQL, so case sensitivity follows the
                    // database collation. false is also returned on error, which looks the same as
                    // "not found".
                    bool ret = ctx.Klasse.Any(p => p.navn == navn);
                    return ret;
                }
            }
            catch (Exception ex)
            {
                sendErrorMsg("SyraDor.SyraDor:checkKlasseExist: " + ex.ToString());
                return false;
            }
        }



        public int insertKlasse(Klasse klasse)
        {
            try
            {
                using (Ctx ctx = new Ctx())
                {
                    // klasse.Id is read after SaveChanges, so a store-generated key is already
                    // filled in when it is broadcast and returned.
                    ctx.Klasse.Add(klasse);
                    ctx.SaveChanges();
                    broadcast(-1, dbObj.Klasse, dbChangeType.Insert, klasse.Id, klasse.navn, 0, 0);
                    return klasse.Id;
                }
            }
            catch (Exception ex)
            {
                sendErrorMsg("SyraDor.SyraDor:insertKlasse: " + ex.ToString());
                return -1;
            }
        }



        public bool updateKlasse(Klasse klasse)
        {
            try
            {
                using (Ctx ctx = new Ctx())
                {
                    // Any loads no entity into the context, so the Attach below cannot clash with
                    // a tracked instance of the same key. An unknown Id returns false with no
                    // broadcast.
                    if (ctx.Klasse.Any(p => p.Id == klasse.Id) == false)
                    {
                        return false;
                    }

                    // Attach followed by Modified marks every mapped column as changed. The whole
                    // object overwrites the stored row, including any property the caller left at
                    // its default.
                    ctx.Klasse.Attach(klasse);
                    ctx.Entry<Klasse>(klasse).State = EntityState.Modified;
                    ctx.SaveChanges();
                    broadcast(-1, dbObj.Klasse, dbChangeType.Update, klasse.Id, klasse.navn, 0, 0);
                    return true;
                }
            }
            catch (Exception ex)
            {
                sendErrorMsg("SyraDor.SyraDor:updateKlasse: " + ex.ToString());
                return false;
            }
        }

        public bool updateKlasseMult(List<Klasse> klasser)
        {
            try
            {
                using (Ctx ctx = new Ctx())
                {
                    // Entries whose Id is not in the table are skipped silently, and the rest are
                    // saved in a single SaveChanges. No broadcast is sent, and true is returned
                    // even when nothing matched. Two entries with the same Id make the second
                    // Attach throw, which fails the whole batch.
                    foreach (Klasse klasse in klasser)
                    {
                        if (ctx.Klasse.Any(p => p.Id == klasse.Id))
                        {
                            ctx.Klasse.Attach(klasse);
                            ctx.Entry<Klasse>(klasse).State = EntityState.Modified;
                        }
                    }

                    ctx.SaveChanges();
                    return true;
                }
            }
            catch (Exception ex)
            {
                sendErrorMsg("SyraDor.SyraDor:updateKlasseMult: " + ex.ToString());
                return false;
            }
        }



        public bool deleteKlasse(int id)
        {
            try
            {
                using (Ctx ctx = new Ctx())
                {
                    if (ctx.Klasse.Any(p => p.Id == id) == false)
                    {
                        return false;
                    }

                    // A class still used by any Resultat row is not deleted. The return is false,
                    // the same as for an unknown id, so callers cannot tell the two cases apart.
                    if (ctx.Resultat.Any(p => p.KlasseId == id))
                    {
                        return false;
                    }

                    // KlasseReg rows pointing at this class are removed in the same SaveChanges as
                    // the class itself, so no registration is left behind for a deleted class.
                    ctx.KlasseReg.RemoveRange(ctx.KlasseReg.Where(p => p.KlasseId == id));
                    ctx.Klasse.Remove(ctx.Klasse.First(p => p.Id == id));
                    ctx.SaveChanges();
                    broadcast(-1, dbObj.Klasse, dbChangeType.Delete, id, string.Empty, 0, 0);
                    return true;
                }
            }
            catch (Exception ex)
            {
                sendErrorMsg("SyraDor.SyraDor:deleteKlasse: " + ex.ToString());
                return false;
            }
        }




        // MKLASSE handling ------------------------------------------------------------------------
        //------------------------------------------------------------------------------------------
        public List<Mklasse> getMklasse()
        {
            try
            {
                using (Ctx ctx = new Ctx())
                {
                    // Same pattern as getKlasse: all rows ordered by sort, or null on failure.
                    List<Mklasse> ret = ctx.Mklasse.OrderBy(v => v.sort).ToList();
                    return ret;
                }
            }
            catch (Exception ex)
            {
                sendErrorMsg("SyraDor.SyraDor:getMklasse: " + ex.ToString());
                return null;
            }
        }




        public Mklasse getMklasseByNavn(string navn)
        {
            try
            {
                using (Ctx ctx = new Ctx())
                {
                    // As with Klasse, First throws when the name is absent, so that case is logged
                    // and returns null.
                    Mklasse ret = ctx.Mklasse.First(p => p.navn == navn);
                    return ret;
                }
            }
            catch (Exception ex)
            {
                sendErrorMsg("SyraDor.SyraDor:getMklasseByNavn: " + ex.ToString());
                return null;
            }
        }



        public Mklasse getMklasseById(int id)
        {
            try
            {
                using (Ctx ctx = new Ctx())
                {
                    // The existence check keeps an unknown id from being logged as an error.
                    if (ctx.Mklasse.Any(p => p.Id == id) == false)
                    {
                        return null;
                    }

                    Mklasse ret = ctx.Mklasse.First(p => p.Id == id);
                    return ret;
                }
            }
            catch (Exception ex)
            {
                sendErrorMsg("SyraDor.SyraDor:getMklasseById: " + ex.ToString());
                return null;
            }
        }





        public bool checkMklasseExist(string navn)
        {
            try
            {
                using (Ctx ctx = new Ctx())
                {
                    // Name match follows the database collation. Errors also give false.
                    bool ret = ctx.Mklasse.Any(p => p.navn == navn);
                    return ret;
                }
            }
            catch (Exception ex)
            {
                sendErrorMsg("SyraDor.SyraDor:checkMklasseExist: " + ex.ToString());
                return false;
            }
        }




        public int insertMklasse(Mklasse mklasse)
        {
            try
            {
                using (Ctx ctx = new Ctx())
                {
                    // The Id read after SaveChanges is the one the database assigned, and it is
                    // both broadcast and returned.
                    ctx.Mklasse.Add(mklasse);
                    ctx.SaveChanges();
                    broadcast(-1, dbObj.Mklasse, dbChangeType.Insert, mklasse.Id, mklasse.navn, 0, 0);
                    return mklasse.Id;
                }
            }
            catch (Exception ex)
            {
                sendErrorMsg("SyraDor.SyraDor:insertMklasse: " + ex.ToString());
                return -1;
            }
        }




        public bool updateMklasse(Mklasse mklasse)
        {
            try
            {
                using (Ctx ctx = new Ctx())
                {
                    // An untracked existence check followed by Attach with Modified replaces every
                    // column of the stored row with the passed object.
                    if (ctx.Mklasse.Any(p => p.Id == mklasse.Id) == false)
                    {
                        return false;
                    }

                    ctx.Mklasse.Attach(mklasse);
                    ctx.Entry<Mklasse>(mklasse).State = EntityState.Modified;
                    ctx.SaveChanges();
                    broadcast(-1, dbObj.Mklasse, dbChangeType.Update, mklasse.Id, mklasse.navn, 0, 0);
                    return true;
                }
            }
            catch (Exception ex)
            {
                sendErrorMsg("SyraDor.SyraDor:updateMklasse: " + ex.ToString());
                return false;
            }
        }

        public bool updateMklasseMult(List<Mklasse> mklasser)
        {
            try
            {
                using (Ctx ctx = new Ctx())
                {
                    // Unknown Ids are skipped and all matches are saved together. No broadcast is
                    // sent, and the result is true whether or not anything matched.
                    foreach (Mklasse mklasse in mklasser)
                    {
                        if (ctx.Mklasse.Any(p => p.Id == mklasse.Id))
                        {
                            ctx.Mklasse.Attach(mklasse);
                            ctx.Entry<Mklasse>(mklasse).State = EntityState.Modified;
                        }
                    }

                    ctx.SaveChanges();
                    return true;
                }
            }
            catch (Exception ex)
            {
                sendErrorMsg("SyraDor.SyraDor:updateMklasseMult: " + ex.ToString());
                return false;
            }
        }



        public bool deleteMklasse(int id)
        {
            try
            {
                using (Ctx ctx = new Ctx())
                {
                    if (ctx.Mklasse.Any(p => p.Id == id) == false)
                    {
                        return false;
                    }

                    // Only the MklasseId1 column of Resultat is checked. Unlike deleteKlasse, no
                    // dependent rows are removed before the delete.
                    if (ctx.Resultat.Any(p => p.MklasseId1 == id))
                    {
                        return false;
                    }

                    ctx.Mklasse.Remove(ctx.Mklasse.First(p => p.Id == id));
                    ctx.SaveChanges();
                    broadcast(-1, dbObj.Mklasse, dbChangeType.Delete, id, string.Empty, 0, 0);
                    return true;
                }
            }
            catch (Exception ex)
            {
                sendErrorMsg("SyraDor.SyraDor:deleteMklasse: " + ex.ToString());
                return false;
            }
        }




        // LAG handling ----------------------------------------------------------------------------
        //------------------------------------------------------------------------------------------
        public List<Lag> getLag()
        {
            try
            {
                using (Ctx ctx = new Ctx())
                {
                    // Lag rows are ordered by navn, not by a sort field.
                    List<Lag> ret = ctx.Lag.OrderBy(p => p.navn).ToList();
                    return ret;
                }
            }
            catch (Exception ex)
            {
                sendErrorMsg("SyraDor.SyraDor:getLag: " + ex.ToString());
                return null;
            }
        }



        public List<Lag> getLagByNavn(string navn)
        {
            try
            {
                using (Ctx ctx = new Ctx())
                {
                    // Unlike getKlasseByNavn, a missing name gives an empty list rather than an
                    // exception, and all rows sharing the name are returned.
                    List<Lag> ret = ctx.Lag.Where(p => p.navn == navn).ToList();
                    return ret;
                }
            }
            catch (Exception ex)
            {
                sendErrorMsg("SyraDor.SyraDor:getLagByNavn: " + ex.ToString());
                return null;
            }
        }




        public Lag getLagById(int id)
        {
            try
            {
                using (Ctx ctx = new Ctx())
                {
                    if (ctx.Lag.Any(p => p.Id == id) == false)
                    {
                        return null;
                    }

                    Lag ret = ctx.Lag.First(p => p.Id == id);
                    return ret;
                }
            }
            catch (Exception ex)
            {
                sendErrorMsg("SyraDor.SyraDor:getLagById: " + ex.ToString());
                return null;
            }
        }




        public List<Lag> getLagByStevneId(int id)
        {
            try
            {
                using (Ctx ctx = new Ctx())
                {
                    // Lags of one Stevne ordered by navn. An unknown StevneId gives an empty list.
                    List<Lag> ret = ctx.Lag.Where(p => p.StevneId == id).OrderBy(p => p.navn).ToList();
                    return ret;
                }
            }
            catch (Exception ex)
            {
                sendErrorMsg("SyraDor.SyraDor:getLagByStevneId: " + ex.ToString());
                return null;
            }
        }



        public List<Lag> getLagByStevneIdOdId(int stevneId, int ovelseDefId, bool nm, bool dm, bool km)
        {
            try
            {
                using (Ctx ctx = new Ctx())
                {
                    // Only one championship flag is applied, with km taking precedence over dm and
                    // dm over nm. For example, km=false, dm=true, nm=true returns only lags with
                    // mestDm set. With all three flags false, the result is an empty list rather
                    // than null. No ordering is applied.
                    if (km)
                    {
                        List<Lag> ret = ctx.Lag.Where(p => p.StevneId == stevneId && p.OvelseDefId == ovelseDefId && p.mestKm == true).ToList();
                        return ret;
                    }
                    else if (dm)
                    {
                        List<Lag> ret = ctx.Lag.Where(p => p.StevneId == stevneId && p.OvelseDefId == ovelseDefId && p.mestDm == true).ToList();
                        return ret;
                    }
                    else if (nm)
                    {
                        List<Lag> ret = ctx.Lag.Where(p => p.StevneId == stevneId && p.OvelseDefId == ovelseDefId && p.mestNm == true).ToList();
                        return ret;
                    }

                    return new List<Lag>();
                }
            }
            catch (Exception ex)
            {
                sendErrorMsg("SyraDor.SyraDor:getLagByStevneIdOdId: " + ex.ToString());
                return null;
            }
        }








        public int insertLag(Lag lag)
        {
            try
            {
                using (Ctx ctx = new Ctx())
                {
                    ctx.Lag.Add(lag);
                    ctx.SaveChanges();
                    // Lag broadcasts pass the StevneId both as the first argument and again
                    // alongside OvelseDefId, unlike Klasse broadcasts, which use -1 and zeros.
                    broadcast(lag.StevneId, dbObj.Lag, dbChangeType.Insert, lag.Id, lag.navn, lag.StevneId, lag.OvelseDefId);
                    return lag.Id;
                }
            }
            catch (Exception ex)
            {
                sendErrorMsg("SyraDor.SyraDor:insertLag: " + ex.ToString());
                return -1;
            }
        }



        public bool updateLag(Lag lag)
        {
            try
            {
                // idx is sent as the sixth broadcast argument. It stays 1000 when the name is
                // unchanged and becomes 1001 when it differs. For example, renaming "A" to "B"
                // gives 1001.
                int idx = 1000;

                using (Ctx ctx = new Ctx())
                {
                    if (ctx.Lag.Any(p => p.Id == lag.Id) == false)
                    {
                        return false;
                    }



                    // Once any Resultat references this lag in lagId1 or lagId2, changing its
                    // OvelseDefId is refused with false. Other fields may still be updated.
                    if (ctx.Resultat.Any(p => p.lagId1 == lag.Id || p.lagId2 == lag.Id))
                    {
                        if (ctx.Lag.Any(p => p.Id == lag.Id && p.OvelseDefId != lag.OvelseDefId))
                        {
                            return false;
                        }
                    }

                    Lag gammel = ctx.Lag.First(p => p.Id == lag.Id);

                    // The stored name is compared to the new one ordinally and case-sensitively,
                    // so a change in letter case alone also counts as a rename.
                    if (gammel.navn.Equals(lag.navn) == false)
                    {
                        idx++;
                    }
                }


                // A fresh context is needed because the first one tracks gammel under the same
                // key, and attaching lag there would throw. The existence check and this write are
                // not in one transaction.
                using (Ctx ctx = new Ctx())
                {
                    ctx.Lag.Attach(lag);
                    ctx.Entry<Lag>(lag).State = EntityState.Modified;
                    ctx.SaveChanges();
                    broadcast(lag.StevneId, dbObj.Lag, dbChangeType.Update, lag.Id, lag.navn, idx, lag.OvelseDefId);
                    return true;
                }
            }
            catch (Exception ex)
            {
                sendErrorMsg("SyraDor.SyraDor:updateLag: " + ex.ToString());
                return false;
            }
        }


        public bool deleteLag(int id)
        {
            try
            {
                using (Ctx ctx = new Ctx())
                {
                    if (ctx.Lag.Any(p => p.Id == id) == false)
                    {
                        return false;
                    }


                    // A lag referenced from either side of a Resultat (lagId1 or lagId2) cannot be
                    // deleted.
                    if (ctx.Resultat.Any(p => p.lagId1 == id || p.lagId2 == id))
                    {
                        return false;
                    }


                    // StevneId is read before the row is removed so the Delete broadcast can still
                    // carry it.
                    int stevneId = ctx.Lag.First(p => p.Id == id).StevneId;
                    ctx.Lag.Remove(ctx.Lag.First(p => p.Id == id));
                    ctx.SaveChanges();
                    broadcast(stevneId, dbObj.Lag, dbChangeType.Delete, id, string.Empty, 0, 0);
                    return true;
                }
            }
            catch (Exception ex)
            {
                sendErrorMsg("SyraDor.SyraDor:deleteLag: " + ex.ToString());
                return false;
            }
        }




        public void refreshStartLag(int arrId)
        {
            try
            {
                // No database work happens here. This only sends a StartLag Replace through
                // broadcastArr, passing arrId both as the target and as the sixth argument.
                broadcastArr(arrId, dbObj.StartLag, dbChangeType.Replace, 0, string.Empty, arrId, 0);
            }
            catch (Exception ex)
            {
                sendErrorMsg("SyraDor.SyraDor:refreshStartLag: " + ex.ToString());
            }
        }




        // STARTLAG handling ---------------------------------------------------------------------
        //----------------------------------------------------------------------------------------
        public List<StartLag> getStartLag()
        {
            try
            {
                using (Ctx ctx = new Ctx())
                {
                    // Ordered by HovedOvelseId, then nr, then dato, so the lags of each main
                    // exercise are listed together in number order.
                    List<StartLag> ret = ctx.StartLag.OrderBy(p => p.HovedOvelseId).ThenBy(p => p.nr).ThenBy(p => p.dato).ToList();
                    return ret;
                }
            }
            catch (Exception ex)
            {
                sendErrorMsg("SyraDor.SyraDor:getStartLag: " + ex.ToString());
                return null;
            }
        }




        public List<StartLag> getStartLagByNr(int nr)
        {
            try
            {
                using (Ctx ctx = new Ctx())
                {
                    // The filter is on nr, with results ordered by dato and then HovedOvelseId. An
                    // unmatched nr gives an empty list.
                    List<StartLag> ret = ctx.StartLag.Where(p => p.nr == nr).OrderBy(p => p.dato).ThenBy(p => p.HovedOvelseId).ToList();
                    return ret;
                }
            }
            catch (Exception ex)
            {
                sendErrorMsg("SyraDor.SyraDor:getStartLagByNavn: " + ex.ToString());
                return null;
            }
        }





    }
}
