/*
 * Seeds the database with sample data through SyneTro.Ctx: two Stevne rows, the Lag rows for four
 * Stevne, numbered StartLag rows for five Arrangement rows, and three Premiering rows. Each insert
 * method opens its own context, looks up the foreign keys it needs with First by name or nifId,
 * adds its entities and calls SaveChanges once at the end. If a lookup throws, nothing from that
 * method is written. The helpers createLag and createStartLag only add to the caller's context and
 * never save. Every referenced Arrangement, Klubb, BaneLok, Stevne, OvelseDef, Mklasse and
 * HovedOvelse row must already exist. Exceptions are not rethrown; each method passes the
 * exception text to sendErrorMsg, prefixed with its own name.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using SyneTro;
using WelveVio;

namespace SyraDor
{
    public partial class DefDbConfig
    {
        #region Stevne

        /// <summary>
        /// Adds one Stevne named by the stevne6 field, tied to the Arrangement named by
        /// naisArrangement, the Klubb with kortnavn "Ap" and the BaneLok named by baneLok2. Calling
        /// it twice adds a second, identical row, because nothing checks for an existing Stevne
        /// with the same stevnenr or navn.
        /// </summary>
        private void insertStevne6()
        {
            try
            {
                // A fresh context per method keeps this method's pending entities apart from every
                // other insert method. The using block disposes the context even when a lookup
                // throws.
                using (var db = new SyneTro.Ctx())
                {
                    // First throws InvalidOperationException when no Arrangement has this name.
                    // Control then jumps to the catch before Add or SaveChanges runs, so no Stevne
                    // is written.
                    var arrangement = db.Arrangement.First(p => p.navn == DefDbConfig.naisArrangement);
                    // The Klubb and BaneLok lookups inside the initializer run before Add. A
                    // missing "Ap" club or baneLok2 lane also aborts the method with nothing
                    // saved.
                    db.Stevne.Add(new SyneTro.Stevne()
                    {
                        stevnenr = "1610012",
                        navn = DefDbConfig.stevne6,
                        KlubbId = db.Klubb.First(p => p.kortnavn == "Ap").Id,
                        BaneLokId = db.BaneLok.First(p => p.navn == baneLok2).Id,
                        sted = "Flåklypa",
                        stevneledere = "Lars Demoen, Knut Prøvesen",
                        dommere = "Lars Demoen, Knut Prøvesen",
                        jury = "Ingrid Eksempel, Odd Demoen, Tor Fiktiv",
                        mesterskapInfo = string.Empty,
                        mestDm = false,
                        mestKm = false,
                        mestNm = false,
                        mestrang = false,
                        maxpoengfelt = 0,
                        maxpoengfelt2 = 0,
                        dato = date5,
                        ArrangementId = arrangement.Id,
                    });
                    // This is the only save in the method. Until it runs, the new Stevne exists
                    // only in this context's change tracker.
                    db.SaveChanges();
                }
            }
            catch (Exception e)
            {
                // The error is reported and swallowed, so the caller carries on with the next
                // seeding step even though this Stevne is missing. Later First lookups that search
                // for this Stevne by name will then throw in their own methods.
                this.sendErrorMsg("SyraDor.DefDbConfig:insertStevne6: " + e.ToString());
            }
        }

        /// <summary>
        /// Same as insertStevne6 except for stevnenr and navn. It uses the same club, lane, people,
        /// date5 and Arrangement, so both Stevne rows share one Arrangement and one date.
        /// </summary>
        private void insertStevne7()
        {
            try
            {
                using (var db = new SyneTro.Ctx())
                {
                    var arrangement = db.Arrangement.First(p => p.navn == DefDbConfig.naisArrangement);
                    db.Stevne.Add(new SyneTro.Stevne()
                    {
                        stevnenr = "1610013",
                        navn = DefDbConfig.stevne7,
                        KlubbId = db.Klubb.First(p => p.kortnavn == "Ap").Id,
                        BaneLokId = db.BaneLok.First(p => p.navn == baneLok2).Id,
                        sted = "Flåklypa",
                        stevneledere = "Lars Demoen, Knut Prøvesen",
                        dommere = "Lars Demoen, Knut Prøvesen",
                        jury = "Ingrid Eksempel, Odd Demoen, Tor Fiktiv",
                        mesterskapInfo = string.Empty,
                        mestDm = false,
                        mestKm = false,
                        mestNm = false,
                        mestrang = false,
                        maxpoengfelt = 0,
                        maxpoengfelt2 = 0,
                        dato = date5,
                        ArrangementId = arrangement.Id,
                    });
                    db.SaveChanges();
                }
            }
            catch (Exception e)
            {
                this.sendErrorMsg("SyraDor.DefDbConfig:insertStevne7: " + e.ToString());
            }
        }
        #endregion Stevne
        #region Lag
        /// <summary>
        /// Adds sixteen Lag to the Stevne named by stevne1: four each for Ap, Frp and Sp and two
        /// each for MDG and Krf. Every Lag uses the Mklasse named "Å" and one of two OvelseDef rows
        /// looked up by exact name. The name strings must match the OvelseDef rows exactly,
        /// including spaces and the dash, or First throws and no Lag is saved.
        /// </summary>
        private void insertLagSt1()
        {
            try
            {
                using (var db = new SyneTro.Ctx())
                {
                    var stevneId1 = db.Stevne.First(p => p.navn == stevne1).Id;
                    var ovelseId1 = db.OvelseDef.First(p => p.navn == "7 - Hurtig Fin").Id;
                    var ovelseId2 = db.OvelseDef.First(p => p.navn == "7 - Hurtig Grov").Id;
                    var mklasseId1 = db.Mklasse.First(p => p.navn == "Å").Id;
                    // createLag takes its flags in the order nm, dm, km. Here (false, true, false)
                    // sets mestDm only, and the "-KM" lines below pass (false, false, true) to set
                    // mestKm only. mestNm stays false for all sixteen Lag.
                    this.createLag(db, "Ap-Fin-DM", stevneId1, ovelseId1, false, true, false, mklasseId1);
                    this.createLag(db, "Ap-Fin-KM", stevneId1, ovelseId1, false, false, true, mklasseId1);
                    this.createLag(db, "Ap-Grov-DM", stevneId1, ovelseId2, false, true, false, mklasseId1);
                    this.createLag(db, "Ap-Grov-KM", stevneId1, ovelseId2, false, false, true, mklasseId1);
                    this.createLag(db, "Frp-Fin-DM", stevneId1, ovelseId1, false, true, false, mklasseId1);
                    this.createLag(db, "Frp-Fin-KM", stevneId1, ovelseId1, false, false, true, mklasseId1);
                    this.createLag(db, "Frp-Grov-DM", stevneId1, ovelseId2, false, true, false, mklasseId1);
                    this.createLag(db, "Frp-Grov-KM", stevneId1, ovelseId2, false, false, true, mklasseId1);
                    this.createLag(db, "Sp-Fin-DM", stevneId1, ovelseId1, false, true, false, mklasseId1);
                    this.createLag(db, "Sp-Fin-KM", stevneId1, ovelseId1, false, false, true, mklasseId1);
                    this.createLag(db, "Sp-Grov-DM", stevneId1, ovelseId2, false, true, false, mklasseId1);
                    this.createLag(db, "Sp-Grov-KM", stevneId1, ovelseId2, false, false, true, mklasseId1);
                    this.createLag(db, "MDG-Fin-DM", stevneId1, ovelseId1, false, true, false, mklasseId1);
                    this.createLag(db, "MDG-Grov-DM", stevneId1, ovelseId2, false, true, false, mklasseId1);
                    this.createLag(db, "Krf-Fin-DM", stevneId1, ovelseId1, false, true, false, mklasseId1);
                    this.createLag(db, "Krf-Grov-DM", stevneId1, ovelseId2, false, true, false, mklasseId1);
                    // A single save writes all sixteen Lag. If an exception stops the method
                    // before this line, none of them are saved.
                    db.SaveChanges();
                }
            }
            catch (Exception e)
            {
                this.sendErrorMsg("SyraDor.DefDbConfig:insertLagSt1: " + e.ToString());
            }
        }

        /// <summary>
        /// Adds eighty-three Lag to the Stevne named by stevne2, all on the OvelseDef and Mklasse
        /// rows found by their nifId constants rather than by name. Every call passes (true, false,
        /// false), so only mestNm is set. The counts are 3 Jr, 7 K, 30 " 1", 30 " 2", 3 U and 10 V.
        /// </summary>
        private void insertLagSt2()
        {
            try
            {
                using (var db = new SyneTro.Ctx())
                {
                    var stevneId1 = db.Stevne.First(p => p.navn == stevne2).Id;
                    // Looking up by nifId means a renamed OvelseDef or Mklasse is still found. A
                    // missing nifId makes First throw, and the method saves none of its Lag.
                    var ovelseId1 = db.OvelseDef.First(p => p.nifId == NifId.OvelseDef_FeltFin).Id;
                    var mKlasseId1 = db.Mklasse.First(p => p.nifId == NifId.Mklasse_Jr).Id;
                    var mKlasseId2 = db.Mklasse.First(p => p.nifId == NifId.Mklasse_K).Id;
                    var mKlasseId3 = db.Mklasse.First(p => p.nifId == NifId.Mklasse_M).Id;
                    var mKlasseId4 = db.Mklasse.First(p => p.nifId == NifId.Mklasse_U).Id;
                    var mKlasseId5 = db.Mklasse.First(p => p.nifId == NifId.Mklasse_V).Id;

                    // Each Lag name is the first element of a klubb array plus a suffix. If
                    // klubb1[0] were "X", this line would add a Lag named "X Jr". An empty klubb
                    // array throws IndexOutOfRangeException here, and the whole method saves
                    // nothing.
                    this.createLag(db, klubb1[0] + " Jr", stevneId1, ovelseId1, true, false, false, mKlasseId1);
                    this.createLag(db, klubb5[0] + " Jr", stevneId1, ovelseId1, true, false, false, mKlasseId1);
                    this.createLag(db, klubb19[0] + " Jr", stevneId1, ovelseId1, true, false, false, mKlasseId1);

                    this.createLag(db, klubb1[0] + " K", stevneId1, ovelseId1, true, false, false, mKlasseId2);
                    this.createLag(db, klubb5[0] + " K", stevneId1, ovelseId1, true, false, false, mKlasseId2);
                    this.createLag(db, klubb9[0] + " K", stevneId1, ovelseId1, true, false, false, mKlasseId2);
                    this.createLag(db, klubb12[0] + " K", stevneId1, ovelseId1, true, false, false, mKlasseId2);
                    this.createLag(db, klubb17[0] + " K", stevneId1, ovelseId1, true, false, false, mKlasseId2);
                    this.createLag(db, klubb19[0] + " K", stevneId1, ovelseId1, true, false, false, mKlasseId2);
                    this.createLag(db, klubb27[0] + " K", stevneId1, ovelseId1, true, false, false, mKlasseId2);

                    // Thirty Lag, one for each of klubb1 to klubb30, in the Mklasse found by
                    // NifId.Mklasse_M.
                    this.createLag(db, klubb1[0] + " 1", stevneId1, ovelseId1, true, false, false, mKlasseId3);
                    this.createLag(db, klubb2[0] + " 1", stevneId1, ovelseId1, true, false, false, mKlasseId3);
                    this.createLag(db, klubb3[0] + " 1", stevneId1, ovelseId1, true, false, false, mKlasseId3);
                    this.createLag(db, klubb4[0] + " 1", stevneId1, ovelseId1, true, false, false, mKlasseId3);
                    this.createLag(db, klubb5[0] + " 1", stevneId1, ovelseId1, true, false, false, mKlasseId3);
                    this.createLag(db, klubb6[0] + " 1", stevneId1, ovelseId1, true, false, false, mKlasseId3);
                    this.createLag(db, klubb7[0] + " 1", stevneId1, ovelseId1, true, false, false, mKlasseId3);
                    this.createLag(db, klubb8[0] + " 1", stevneId1, ovelseId1, true, false, false, mKlasseId3);
                    this.createLag(db, klubb9[0] + " 1", stevneId1, ovelseId1, true, false, false, mKlasseId3);
                    this.createLag(db, klubb10[0] + " 1", stevneId1, ovelseId1, true, false, false, mKlasseId3);
                    this.createLag(db, klubb11[0] + " 1", stevneId1, ovelseId1, true, false, false, mKlasseId3);
                    this.createLag(db, klubb12[0] + " 1", stevneId1, ovelseId1, true, false, false, mKlasseId3);
                    this.createLag(db, klubb13[0] + " 1", stevneId1, ovelseId1, true, false, false, mKlasseId3);
                    this.createLag(db, klubb14[0] + " 1", stevneId1, ovelseId1, true, false, false, mKlasseId3);
                    this.createLag(db, klubb15[0] + " 1", stevneId1, ovelseId1, true, false, false, mKlasseId3);
                    this.createLag(db, klubb16[0] + " 1", stevneId1, ovelseId1, true, false, false, mKlasseId3);
                    this.createLag(db, klubb17[0] + " 1", stevneId1, ovelseId1, true, false, false, mKlasseId3);
                    this.createLag(db, klubb18[0] + " 1", stevneId1, ovelseId1, true, false, false, mKlasseId3);
                    this.createLag(db, klubb19[0] + " 1", stevneId1, ovelseId1, true, false, false, mKlasseId3);
                    this.createLag(db, klubb20[0] + " 1", stevneId1, ovelseId1, true, false, false, mKlasseId3);
                    this.createLag(db, klubb21[0] + " 1", stevneId1, ovelseId1, true, false, false, mKlasseId3);
                    this.createLag(db, klubb22[0] + " 1", stevneId1, ovelseId1, true, false, false, mKlasseId3);
                    this.createLag(db, klubb23[0] + " 1", stevneId1, ovelseId1, true, false, false, mKlasseId3);
                    this.createLag(db, klubb24[0] + " 1", stevneId1, ovelseId1, true, false, false, mKlasseId3);
                    this.createLag(db, klubb25[0] + " 1", stevneId1, ovelseId1, true, false, false, mKlasseId3);
                    this.createLag(db, klubb26[0] + " 1", stevneId1, ovelseId1, true, false, false, mKlasseId3);
                    this.createLag(db, klubb27[0] + " 1", stevneId1, ovelseId1, true, false, false, mKlasseId3);
                    this.createLag(db, klubb28[0] + " 1", stevneId1, ovelseId1, true, false, false, mKlasseId3);
                    this.createLag(db, klubb29[0] + " 1", stevneId1, ovelseId1, true, false, false, mKlasseId3);
                    this.createLag(db, klubb30[0] + " 1", stevneId1, ovelseId1, true, false, false, mKlasseId3);

                    // A second Lag for each of the same thirty clubs, in the same Mklasse as the "
                    // 1" group. The " 1" and " 2" Lag for a club differ only by their name suffix.
                    this.createLag(db, klubb1[0] + " 2", stevneId1, ovelseId1, true, false, false, mKlasseId3);
                    this.createLag(db, klubb2[0] + " 2", stevneId1, ovelseId1, true, false, false, mKlasseId3);
                    this.createLag(db, klubb3[0] + " 2", stevneId1, ovelseId1, true, false, false, mKlasseId3);
                    this.createLag(db, klubb4[0] + " 2", stevneId1, ovelseId1, true, false, false, mKlasseId3);
                    this.createLag(db, klubb5[0] + " 2", stevneId1, ovelseId1, true, false, false, mKlasseId3);
                    this.createLag(db, klubb6[0] + " 2", stevneId1, ovelseId1, true, false, false, mKlasseId3);
                    this.createLag(db, klubb7[0] + " 2", stevneId1, ovelseId1, true, false, false, mKlasseId3);
                    this.createLag(db, klubb8[0] + " 2", stevneId1, ovelseId1, true, false, false, mKlasseId3);
                    this.createLag(db, klubb9[0] + " 2", stevneId1, ovelseId1, true, false, false, mKlasseId3);
                    this.createLag(db, klubb10[0] + " 2", stevneId1, ovelseId1, true, false, false, mKlasseId3);
                    this.createLag(db, klubb11[0] + " 2", stevneId1, ovelseId1, true, false, false, mKlasseId3);
                    this.createLag(db, klubb12[0] + " 2", stevneId1, ovelseId1, true, false, false, mKlasseId3);
                    this.createLag(db, klubb13[0] + " 2", stevneId1, ovelseId1, true, false, false, mKlasseId3);
                    this.createLag(db, klubb14[0] + " 2", stevneId1, ovelseId1, true, false, false, mKlasseId3);
                    this.createLag(db, klubb15[0] + " 2", stevneId1, ovelseId1, true, false, false, mKlasseId3);
                    this.createLag(db, klubb16[0] + " 2", stevneId1, ovelseId1, true, false, false, mKlasseId3);
                    this.createLag(db, klubb17[0] + " 2", stevneId1, ovelseId1, true, false, false, mKlasseId3);
                    this.createLag(db, klubb18[0] + " 2", stevneId1, ovelseId1, true, false, false, mKlasseId3);
                    this.createLag(db, klubb19[0] + " 2", stevneId1, ovelseId1, true, false, false, mKlasseId3);
                    this.createLag(db, klubb20[0] + " 2", stevneId1, ovelseId1, true, false, false, mKlasseId3);
                    this.createLag(db, klubb21[0] + " 2", stevneId1, ovelseId1, true, false, false, mKlasseId3);
                    this.createLag(db, klubb22[0] + " 2", stevneId1, ovelseId1, true, false, false, mKlasseId3);
                    this.createLag(db, klubb23[0] + " 2", stevneId1, ovelseId1, true, false, false, mKlasseId3);
                    this.createLag(db, klubb24[0] + " 2", stevneId1, ovelseId1, true, false, false, mKlasseId3);
                    this.createLag(db, klubb25[0] + " 2", stevneId1, ovelseId1, true, false, false, mKlasseId3);
                    this.createLag(db, klubb26[0] + " 2", stevneId1, ovelseId1, true, false, false, mKlasseId3);
                    this.createLag(db, klubb27[0] + " 2", stevneId1, ovelseId1, true, false, false, mKlasseId3);
                    this.createLag(db, klubb28[0] + " 2", stevneId1, ovelseId1, true, false, false, mKlasseId3);
                    this.createLag(db, klubb29[0] + " 2", stevneId1, ovelseId1, true, false, false, mKlasseId3);
                    this.createLag(db, klubb30[0] + " 2", stevneId1, ovelseId1, true, false, false, mKlasseId3);

                    // Only klubb5, klubb17 and klubb25 get a Lag in the Mklasse found by
                    // NifId.Mklasse_U.
                    this.createLag(db, klubb5[0] + " U", stevneId1, ovelseId1, true, false, false, mKlasseId4);
                    this.createLag(db, klubb17[0] + " U", stevneId1, ovelseId1, true, false, false, mKlasseId4);
                    this.createLag(db, klubb25[0] + " U", stevneId1, ovelseId1, true, false, false, mKlasseId4);

                    // Ten odd-numbered clubs, from klubb4 and klubb7 through klubb23, get a Lag in
                    // the Mklasse found by NifId.Mklasse_V.
                    this.createLag(db, klubb4[0] + " V", stevneId1, ovelseId1, true, false, false, mKlasseId5);
                    this.createLag(db, klubb7[0] + " V", stevneId1, ovelseId1, true, false, false, mKlasseId5);
                    this.createLag(db, klubb9[0] + " V", stevneId1, ovelseId1, true, false, false, mKlasseId5);
                    this.createLag(db, klubb11[0] + " V", stevneId1, ovelseId1, true, false, false, mKlasseId5);
                    this.createLag(db, klubb13[0] + " V", stevneId1, ovelseId1, true, false, false, mKlasseId5);
                    this.createLag(db, klubb15[0] + " V", stevneId1, ovelseId1, true, false, false, mKlasseId5);
                    this.createLag(db, klubb17[0] + " V", stevneId1, ovelseId1, true, false, false, mKlasseId5);
                    this.createLag(db, klubb19[0] + " V", stevneId1, ovelseId1, true, false, false, mKlasseId5);
                    this.createLag(db, klubb21[0] + " V", stevneId1, ovelseId1, true, false, false, mKlasseId5);
                    this.createLag(db, klubb23[0] + " V", stevneId1, ovelseId1, true, false, false, mKlasseId5);

                    // Saves all eighty-three pending Lag in one call. Lag whose Add failed inside
                    // createLag were already reported and are simply absent.
                    db.SaveChanges();
                }
            }
            catch (Exception e)
            {
                this.sendErrorMsg("SyraDor.DefDbConfig:insertLagSt2: " + e.ToString());
            }
        }

        /// <summary>
        /// Adds eight Lag to the Stevne named by stevne3 on the "3 - Luft C-Standard-40" OvelseDef
        /// and Mklasse "Å". The DM and KM entries follow the same flag pattern as insertLagSt1:
        /// five DM Lag and three KM Lag.
        /// </summary>
        private void insertLagSt3()
        {
            try
            {
                using (var db = new SyneTro.Ctx())
                {
                    var stevneId1 = db.Stevne.First(p => p.navn == stevne3).Id;
                    var ovelseId1 = db.OvelseDef.First(p => p.navn == "3 - Luft C-Standard-40").Id;
                    var mklasseId1 = db.Mklasse.First(p => p.navn == "Å").Id;
                    this.createLag(db, "Ap-DM", stevneId1, ovelseId1, false, true, false, mklasseId1);
                    this.createLag(db, "Ap-KM", stevneId1, ovelseId1, false, false, true, mklasseId1);
                    this.createLag(db, "Frp-DM", stevneId1, ovelseId1, false, true, false, mklasseId1);
                    this.createLag(db, "Frp-KM", stevneId1, ovelseId1, false, false, true, mklasseId1);
                    this.createLag(db, "Sp-DM", stevneId1, ovelseId1, false, true, false, mklasseId1);
                    this.createLag(db, "Sp-KM", stevneId1, ovelseId1, false, false, true, mklasseId1);
                    this.createLag(db, "MDG-DM", stevneId1, ovelseId1, false, true, false, mklasseId1);
                    this.createLag(db, "Krf-DM", stevneId1, ovelseId1, false, true, false, mklasseId1);
                    db.SaveChanges();
                }
            }
            catch (Exception e)
            {
                this.sendErrorMsg("SyraDor.DefDbConfig:insertLagSt3: " + e.ToString());
            }
        }

        /// <summary>
        /// Adds five Lag to the Stevne named by stevne4 on the "4 - Silhuett" OvelseDef. Each
        /// passes (true, false, false), so only mestNm is set, and each is named by the bare club
        /// short name.
        /// </summary>
        private void insertLagSt4()
        {
            try
            {
                using (var db = new SyneTro.Ctx())
                {
                    var stevneId1 = db.Stevne.First(p => p.navn == stevne4).Id;
                    var ovelseId1 = db.OvelseDef.First(p => p.navn == "4 - Silhuett").Id;
                    var mklasseId1 = db.Mklasse.First(p => p.navn == "Å").Id;
                    this.createLag(db, "Ap", stevneId1, ovelseId1, true, false, false, mklasseId1);
                    this.createLag(db, "Frp", stevneId1, ovelseId1, true, false, false, mklasseId1);
                    this.createLag(db, "Sp", stevneId1, ovelseId1, true, false, false, mklasseId1);
                    this.createLag(db, "MDG", stevneId1, ovelseId1, true, false, false, mklasseId1);
                    this.createLag(db, "Krf", stevneId1, ovelseId1, true, false, false, mklasseId1);
                    db.SaveChanges();
                }
            }
            catch (Exception e)
            {
                this.sendErrorMsg("SyraDor.DefDbConfig:insertLagSt4: " + e.ToString());
            }
        }

        /// <summary>
        /// Queues one Lag on the caller's context without saving, so the caller decides when the
        /// batch is written. The positional order nm, dm, km differs from the initializer order
        /// below, which is easy to mix up when adding calls.
        /// </summary>
        private void createLag(SyneTro.Ctx db, string name, int stevneId, int ovelseDefId, bool nm, bool dm, bool km, int mKlasseId)
        {
            try
            {
                // Add only marks the entity for insertion. The ids passed in are not checked here,
                // so a wrong id surfaces only when the caller runs SaveChanges.
                db.Lag.Add(new SyneTro.Lag()
                {
                    navn = name,
                    StevneId = stevneId,
                    OvelseDefId = ovelseDefId,
                    mestDm = dm,
                    mestKm = km,
                    MklasseId = mKlasseId,
                    mestNm = nm,
                });
            }
            catch (Exception e)
            {
                // A failure here is reported but not rethrown. The calling method goes on adding
                // further Lag and still saves those that were added.
                this.sendErrorMsg("SyraDor.DefDbConfig:createLag: " + e.ToString());
            }
        }

        #endregion Lag

        #region StartLag
        /// <summary>
        /// Adds nrOfStartLagSt1 StartLag rows for the prog7 HovedOvelse, starting at date1 and
        /// spaced 45 minutes apart.
        /// </summary>
        private void insertStartLagSt1()
        {
            try
            {
                using (var db = new SyneTro.Ctx())
                {
                    // A new Random per call gives a different stplassleder assignment on each run.
                    // Two calls within the same clock tick can produce the same sequence on
                    // runtimes that seed Random from the clock.
                    Random rand = new Random();
                    int hovedOvelseId = db.HovedOvelse.First(p => p.navn == DefDbConfig.prog7).Id;
                    // The Arrangement is looked up by the name held in stevne1. An Arrangement
                    // with that exact name must exist, or First throws and no StartLag is saved.
                    int ArrangementId = db.Arrangement.First(p => p.navn == stevne1).Id;
                    // With timeDelta 45, start number 1 starts at date1, number 2 at date1 plus 45
                    // minutes, number 3 at date1 plus 90 minutes, and so on.
                    this.createStartLag(db, nrOfStartLagSt1, hovedOvelseId, ArrangementId, this.date1, rand, 45);
                    db.SaveChanges();
                }
            }
            catch (Exception e)
            {
                this.sendErrorMsg("SyraDor.DefDbConfig:insertStartLagSt1: " + e.ToString());
            }
        }
        /// <summary>
        /// Adds nrOfStartLagSt2 StartLag rows for the HovedOvelse named "Felt" under the
        /// Arrangement named by stevne2, starting at date2.
        /// </summary>
        private void insertStartLagSt2()
        {
            try
            {
                using (var db = new SyneTro.Ctx())
                {
                    Random rand = new Random();
                    int hovedOvelseId = db.HovedOvelse.First(p => p.navn == "Felt").Id;
                    int ArrangementId = db.Arrangement.First(p => p.navn == stevne2).Id;
                    this.createStartLag(db, nrOfStartLagSt2, hovedOvelseId, ArrangementId, this.date2, rand, nrOfStartLagSt1);
                    db.SaveChanges();
                }
            }
            catch (Exception e)
            {
                this.sendErrorMsg("SyraDor.DefDbConfig:insertStartLagSt2: " + e.ToString());
            }
        }
        /// <summary>
        /// Adds nrOfStartLagSt3 StartLag rows for the prog3c HovedOvelse under the Arrangement
        /// named by stevne3. They start at date3 and are spaced 60 minutes apart.
        /// </summary>
        private void insertStartLagSt3()
        {
            try
            {
                using (var db = new SyneTro.Ctx())
                {
                    Random rand = new Random();
                    int hovedOvelseId = db.HovedOvelse.First(p => p.navn == DefDbConfig.prog3c).Id;
                    int ArrangementId = db.Arrangement.First(p => p.navn == stevne3).Id;
                    this.createStartLag(db, nrOfStartLagSt3, hovedOvelseId, ArrangementId, this.date3, rand, 60);
                    db.SaveChanges();
                }
            }
            catch (Exception e)
            {
                this.sendErrorMsg("SyraDor.DefDbConfig:insertStartLagSt3: " + e.ToString());
            }
        }

        /// <summary>
        /// Adds nrOfStartLagSt4 StartLag rows for the prog4 HovedOvelse under the Arrangement named
        /// by stevne4. They start at date4 and are spaced 60 minutes apart.
        /// </summary>
        private void insertStartLagSt4()
        {
            try
            {
                using (var db = new SyneTro.Ctx())
                {
                    Random rand = new Random();
                    int hovedOvelseId = db.HovedOvelse.First(p => p.navn == DefDbConfig.prog4).Id;
                    int ArrangementId = db.Arrangement.First(p => p.navn == stevne4).Id;
                    this.createStartLag(db, nrOfStartLagSt4, hovedOvelseId, ArrangementId, this.date4, rand, 60);
                    db.SaveChanges();
                }
            }
            catch (Exception e)
            {
                this.sendErrorMsg("SyraDor.DefDbConfig:insertStartLagSt4: " + e.ToString());
            }
        }

        /// <summary>
        /// Adds nrOfStartLagSt5 StartLag rows for prog8 under the naisArrangement Arrangement,
        /// starting at date5 and spaced 45 minutes apart. This is the same Arrangement and date
        /// used by insertStevne6 and insertStevne7.
        /// </summary>
        private void insertStartLagSt5()
        {
            try
            {
                using (var db = new SyneTro.Ctx())
                {
                    Random rand = new Random();
                    int hovedOvelseId = db.HovedOvelse.First(p => p.navn == prog8).Id;
                    int ArrangementId = db.Arrangement.First(p => p.navn == DefDbConfig.naisArrangement).Id;
                    this.createStartLag(db, nrOfStartLagSt5, hovedOvelseId, ArrangementId, this.date5, rand, 45);
                    db.SaveChanges();
                }
            }
            catch (Exception e)
            {
                this.sendErrorMsg("SyraDor.DefDbConfig:insertStartLagSt5: " + e.ToString());
            }
        }

        /// <summary>
        /// Queues ant StartLag rows on the caller's context without saving. The rows are numbered
        /// from 1 and each starts timeDelta minutes after the previous one. When ant is zero or
        /// negative the loop body never runs and nothing is added.
        /// </summary>
        private void createStartLag(SyneTro.Ctx db, int ant, int hovedOvelseId, int arrId, DateTime dato, Random rand, int timeDelta)
        {
            try
            {
                // The candidate list is rebuilt on every call. Adding or removing names changes
                // the range used by rand.Next below with no other edits.
                var stplassleder = new System.Collections.Generic.List<string>();
                stplassleder.Add("Stein Testvik");
                stplassleder.Add("Liv Prøve");
                stplassleder.Add("Rolf Demodal");
                stplassleder.Add("Ola Nordfiktiv");
                stplassleder.Add("Eirik Testlund");
                stplassleder.Add("Hilde Fiktivsen");
                stplassleder.Add("Sverre Prøvik");
                // Row i gets nr i + 1 and starts i * timeDelta minutes after dato. For example,
                // with ant 3 and timeDelta 60, the offsets are 0, 60 and 120 minutes.
                for (int i = 0; i < ant; i++)
                {
                    // rand.Next(Count) returns 0 to Count - 1, which for seven names is 0 to 6.
                    // Every index is a valid ElementAt position, and each row draws independently,
                    // so the same person can appear on consecutive rows.
                    db.StartLag.Add(new SyneTro.StartLag()
                    {
                        nr = i + 1,
                        dato = dato.AddMinutes(i * timeDelta),
                        HovedOvelseId = hovedOvelseId,
                        ArrangementId = arrId,
                        stplassleder = stplassleder.ElementAt(rand.Next(stplassleder.Count)),
                    });
                }
            }
            catch (Exception e)
            {
                // If an Add throws partway through, the rows already queued stay in the context.
                // The caller's SaveChanges still writes them, leaving a shorter numbered sequence.
                this.sendErrorMsg("SyraDor.DefDbConfig:createStartLag: " + e.ToString());
            }
        }
        #endregion StartLag

        /// <summary>
        /// Adds three Premiering rows named "400 kr", "100 kr" and "50 kr". Each has its own
        /// premiestart, premieandel and premiebestem values, and all three are saved together in
        /// one SaveChanges.
        /// </summary>
        private void insertPremiering()
        {
            try
            {
                using (var db = new SyneTro.Ctx())
                {
                    // The three rows are built with property assignments rather than initializers,
                    // but the effect is the same: each is fully set before Add queues it.
                    var p400 = new SyneTro.Premiering();
                    p400.navn = "400 kr";
                    p400.premiestart = 400;
                    p400.premieandel = 133;
                    p400.premiebestem = 8;
                    db.Premiering.Add(p400);

                    var p100 = new SyneTro.Premiering();
                    p100.navn = "100 kr";
                    p100.premiestart = 100;
                    p100.premieandel = 30;
                    p100.premiebestem = 2;
                    db.Premiering.Add(p100);

                    var p50 = new SyneTro.Premiering();
                    p50.navn = "50 kr";
                    p50.premiestart = 50;
                    p50.premieandel = nrOfStartLagSt1;
                    p50.premiebestem = 2;
                    db.Premiering.Add(p50);

                    // One save writes all three rows. Running the method again adds three more
                    // rows with the same names, because it never checks for existing Premiering
                    // rows.
                    db.SaveChanges();
                }
            }
            catch (Exception e)
            {
                this.sendErrorMsg("SyraDor.DefDbConfig:insertPremiering: " + e.ToString());
            }
        }
    }
}
