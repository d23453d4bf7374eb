/*
 * Builds the default class lists and writes fixed seed rows for range types, range locations,
 * ranges and live profiles into the database through the EF Core context Ctx. The two get methods
 * only build lists in memory, and insertMklasse is the one that saves a list. Each insert method
 * opens its own short-lived Ctx and saves once, so one seeding step can fail without undoing the
 * ones saved before it. insertBane looks up rows by name and by lid, so insertBaneType and
 * insertBaneLok must already have saved before it runs. Every method catches all exceptions and
 * reports them through sendErrorMsg instead of throwing.
 */
using Microsoft.EntityFrameworkCore;
using GardaBex.Pelnetia;
using WelveVio;
using SyneTro;
using System;
using System.Collections.Generic;
using System.Linq;
using Util;

namespace SyraDor
{
    public partial class DefDbConfig
    {
        /// <summary>
        /// Returns 24 Klasse objects built in memory: 13 from the initializer and 11 added
        /// afterwards. Nothing is saved here. Each entry has three order-like values: sort, which
        /// is mostly its list position (1 to 24); guiSort, a separate display rank; and the
        /// external ids nifId, sa2Id, lid and inrxId. For example, "A" has sort 6 but guiSort 2, so
        /// it comes second in display order even though five classes come before it by sort.
        /// </summary>
        public List<Klasse> getDefaultKlasseList()
        {
            try
            {
                // Only the Globals.KlasseNone entry has beskyttet=true, and it also has premiering
                // and rangering set to false. "ÅR" is the only other entry with rangering=false,
                // and "U12" is the only other one with premiering=false. "Sr", "Åpen" and "Åpen-2"
                // all carry NifId.Klasse_None, so nifId alone cannot tell them apart. Their sa2Id,
                // lid and inrxId values all differ.
                List<Klasse> kl = new List<Klasse>()
                {
                    new Klasse(){navn=Globals.KlasseNone,beskyttet=true,nifId=NifId.Klasse_None, sort=1,premiering=false,rangering=false,guiSort=1,sa2Id=PelnetiaSA2Id.Klasse_None,lid=ZalnetecLid.Klasse_None,inrxId=InrxId.Klasse_None},
                    new Klasse(){navn="ÅR",beskyttet=false,nifId=NifId.Klasse_AR,sort=2,rangering=false,premiering=false,guiSort=24,sa2Id=PelnetiaSA2Id.Klasse_AR,lid=ZalnetecLid.Klasse_AR,inrxId=InrxId.Klasse_AR},
                    new Klasse(){navn="U12",beskyttet=false,nifId=NifId.Klasse_U12, sort=3,premiering=false,rangering=true,guiSort=23,sa2Id=PelnetiaSA2Id.Klasse_U12,lid=ZalnetecLid.Klasse_U12,inrxId=InrxId.Klasse_U12},
                    new Klasse(){navn="U14",beskyttet=false,nifId=NifId.Klasse_U14, sort=4,premiering=true,rangering=true,guiSort=22,sa2Id=PelnetiaSA2Id.Klasse_U14,lid=ZalnetecLid.Klasse_U14,inrxId=InrxId.Klasse_U14},
                    new Klasse(){navn="U16",beskyttet=false,nifId=NifId.Klasse_U16, sort=5,premiering=true,rangering=true,guiSort=21,sa2Id=PelnetiaSA2Id.Klasse_U16,lid=ZalnetecLid.Klasse_U16, inrxId=InrxId.Klasse_U16},
                    new Klasse(){navn="A", beskyttet=false,nifId=NifId.Klasse_A, sort=6,premiering=true,rangering=true,guiSort=2,sa2Id=PelnetiaSA2Id.Klasse_A,lid=ZalnetecLid.Klasse_A,inrxId=InrxId.Klasse_A},
                    new Klasse(){navn="B", beskyttet=false,nifId=NifId.Klasse_B, sort=7,premiering=true,rangering=true,guiSort=3,sa2Id=PelnetiaSA2Id.Klasse_B,lid=ZalnetecLid.Klasse_B,inrxId=InrxId.Klasse_B},
                    new Klasse(){navn="C", beskyttet=false,nifId=NifId.Klasse_C, sort=8,premiering=true,rangering=true,guiSort=4,sa2Id=PelnetiaSA2Id.Klasse_C,lid=ZalnetecLid.Klasse_C,inrxId=InrxId.Klasse_C},
                    new Klasse(){navn="D", beskyttet=false,nifId=NifId.Klasse_D, sort=9,premiering=true,rangering=true,guiSort=5,sa2Id=PelnetiaSA2Id.Klasse_D,lid=ZalnetecLid.Klasse_D,inrxId=InrxId.Klasse_D},
                    new Klasse(){navn="Jr",beskyttet=false,nifId=NifId.Klasse_Jr, sort=10, premiering=true,rangering=true,guiSort=31,sa2Id=PelnetiaSA2Id.Klasse_Jr,lid=ZalnetecLid.Klasse_Jr,inrxId=InrxId.Klasse_Jr},
                    new Klasse(){navn="Sr",beskyttet=false,nifId=NifId.Klasse_None, sort=11,premiering=true,rangering=true,guiSort=30,sa2Id=PelnetiaSA2Id.Klasse_Apen_Sr,lid=ZalnetecLid.Klasse_Apen_Sr,inrxId=InrxId.Klasse_Apen_Sr},
                    new Klasse(){navn="Åpen",beskyttet=false,nifId=NifId.Klasse_None, sort=12,premiering=true,rangering=true,guiSort=26,sa2Id=PelnetiaSA2Id.Klasse_Apen,lid=ZalnetecLid.Klasse_Apen,inrxId=InrxId.Klasse_Apen},
                    new Klasse(){navn="Åpen-2",beskyttet=false,nifId=NifId.Klasse_None, sort=13,premiering=true,rangering=true,guiSort=27,sa2Id=PelnetiaSA2Id.Klasse_Apen_2,lid=ZalnetecLid.Klasse_Apen_2,inrxId=InrxId.Klasse_Apen_2},
                };
                // These entries continue the sort sequence at 14. The exception is "V65", whose
                // sort comes from the constant nrOfStartLagSt1 and not from a literal. The V55,
                // V65 and V73 entries take their ids from the Mklasse_ members of each id enum,
                // unlike the other Klasse entries. "SH-Åpen" again uses NifId.Klasse_None.
                kl.AddRange(new List<Klasse>()
                {
                    new Klasse(){navn="V55",beskyttet=false,nifId=NifId.Mklasse_V55,sort=14, premiering=true,rangering=true,guiSort= 11,sa2Id=PelnetiaSA2Id.Mklasse_V55,lid=ZalnetecLid.Mklasse_V55,inrxId=InrxId.Mklasse_V55},
                    new Klasse(){navn="V65",beskyttet=false,nifId=NifId.Mklasse_V65,sort=nrOfStartLagSt1,premiering=true,rangering=true,guiSort=12,sa2Id=PelnetiaSA2Id.Mklasse_V65,lid=ZalnetecLid.Mklasse_V65,inrxId=InrxId.Mklasse_V65},
                    new Klasse(){navn="V73",beskyttet=false,nifId=NifId.Mklasse_V73,sort=16,premiering=true,rangering=true,guiSort=13,sa2Id=PelnetiaSA2Id.Mklasse_V73,lid=ZalnetecLid.Mklasse_V73,inrxId=InrxId.Mklasse_V73},
                    new Klasse(){navn="SH1-P1-Jr",beskyttet=false,nifId=NifId.Klasse_SH1_P1_J, sort=17,premiering=true,rangering=true,guiSort=61,sa2Id=PelnetiaSA2Id.Klasse_SH1_P1_J,lid=ZalnetecLid.Klasse_SH1_P1_J,inrxId=InrxId.Klasse_SH1_P1_J},
                    new Klasse(){navn="SH1-P1",beskyttet=false,nifId=NifId.Klasse_SH1_P1, sort=18,premiering=true,rangering=true,guiSort=62,sa2Id=PelnetiaSA2Id.Klasse_SH1_P1,lid=ZalnetecLid.Klasse_SH1_P1,inrxId=InrxId.Klasse_SH1_P1},
                    new Klasse(){navn="SH1-P2",beskyttet=false,nifId=NifId.Klasse_SH1_P2, sort=19,premiering=true,rangering=true,guiSort=63,sa2Id=PelnetiaSA2Id.Klasse_SH1_P2,lid=ZalnetecLid.Klasse_SH1_P2,inrxId=InrxId.Klasse_SH1_P2},
                    new Klasse(){navn="SH1-P3-Jr",beskyttet=false,nifId=NifId.Klasse_SH1_P3_J, sort=20,premiering=true,rangering=true,guiSort=64,sa2Id=PelnetiaSA2Id.Klasse_SH1_P3_J,lid=ZalnetecLid.Klasse_SH1_P3_J,inrxId=InrxId.Klasse_SH1_P3_J},
                    new Klasse(){navn="SH1-P3",beskyttet=false,nifId=NifId.Klasse_SH1_P3, sort=21,premiering=true,rangering=true,guiSort=65,sa2Id=PelnetiaSA2Id.Klasse_SH1_P3,lid=ZalnetecLid.Klasse_SH1_P3,inrxId=InrxId.Klasse_SH1_P3},
                    new Klasse(){navn="SH1-P4",beskyttet=false,nifId=NifId.Klasse_SH1_P4, sort=22,premiering=true,rangering=true,guiSort=66,sa2Id=PelnetiaSA2Id.Klasse_SH1_P4,lid=ZalnetecLid.Klasse_SH1_P4,inrxId=InrxId.Klasse_SH1_P4},
                    new Klasse(){navn="SH1-P5",beskyttet=false,nifId=NifId.Klasse_SH1_P5, sort=23,premiering=true,rangering=true,guiSort=67,sa2Id=PelnetiaSA2Id.Klasse_SH1_P5,lid=ZalnetecLid.Klasse_SH1_P5,inrxId=InrxId.Klasse_SH1_P5},
                    new Klasse(){navn="SH-Åpen",beskyttet=false,nifId=NifId.Klasse_None, sort=24,premiering=true,rangering=true,guiSort=68,sa2Id=PelnetiaSA2Id.Klasse_SH_Apen,lid=ZalnetecLid.Klasse_SH_Apen,inrxId=InrxId.Klasse_SH_Apen}
                });
                return kl;
            }
            catch (Exception ex)
            {
                // Any exception raised while building the list is reported with the method name as
                // prefix. The caller then gets an empty list, so a caller must treat zero entries
                // as a failure and not as "no defaults".
                sendErrorMsg("SyraDor.DefDbConfig:getDefaultKlasseList: " + ex.ToString());
                return new List<Klasse>();
            }
        }

        /// <summary>
        /// Persists the full default Mklasse list in a single SaveChanges call. If
        /// getDefaultMKlasseList fails, it returns an empty list, so nothing is added and the save
        /// writes no rows. A failure here is only reported, so the caller cannot tell whether rows
        /// were written.
        /// </summary>
        void insertMklasse()
        {
            try
            {
                // The using block disposes the context on both the success path and the exception
                // path. The catch below runs after that disposal.
                using (Ctx db = new Ctx())
                {
                    db.Mklasse.AddRange(getDefaultMKlasseList());
                    db.SaveChanges();
                }
            }
            catch (Exception ex)
            {
                sendErrorMsg("SyraDor.DefDbConfig:insertMklasse: " + ex.ToString());
            }
        }

        /// <summary>
        /// Returns 23 Mklasse objects built in memory. Their sort values are spaced by ten, from 20
        /// for "U" to 200 for "SH-Åpen", which leaves gaps for the three U entries at the end.
        /// Those have sort 25, 24 and 23, so ordering by sort places U12, U14 and U16 between "U"
        /// (20) and "Jk" (30), even though they come last in the list. The None entry takes its
        /// sort from nrOfStartLagSt5. "Jk" and "SH1-P2" take their guiSort from nrOfStartLagSt5 and
        /// nrOfStartLagSt1.
        /// </summary>
        public List<Mklasse> getDefaultMKlasseList()
        {
            try
            {
                // Flags are set only where listed. omskyting=true appears on U, Jr, K, M and Å,
                // and finale=true appears on Jr, K and Å. Entries that omit omskyting, finale or
                // medaljeJr keep the Mklasse default for those properties. Only the KlasseNone
                // entry has beskyttet=true and premiering and plToMedal set to false.
                List<Mklasse> ml = new List<Mklasse>()
                {
                    new Mklasse(){navn=Globals.KlasseNone, beskyttet=true,nifId=NifId.Mklasse_None, sort=nrOfStartLagSt5,plToMedal=false,guiSort=1,sa2Id=PelnetiaSA2Id.Mklasse_None,lid=ZalnetecLid.Mklasse_None,inrxId=InrxId.Mklasse_None,premiering=false},
                    new Mklasse(){navn="U", beskyttet=false,nifId=NifId.Mklasse_U,sort=20,omskyting=true,medaljeJr=true, plToMedal=true,guiSort=11,sa2Id=PelnetiaSA2Id.Mklasse_U,lid=ZalnetecLid.Mklasse_U,inrxId=InrxId.Mklasse_U,premiering=true},
                    new Mklasse(){navn="Jk", beskyttet=false,nifId=NifId.Mklasse_Jk,sort=30,medaljeJr=true, plToMedal=true,guiSort=nrOfStartLagSt5,sa2Id=PelnetiaSA2Id.Mklasse_Jk,lid=ZalnetecLid.Mklasse_Jk,inrxId=InrxId.Mklasse_Jk,premiering=true},
                    new Mklasse(){navn="Jm", beskyttet=false,nifId=NifId.Mklasse_Jm, sort=40,medaljeJr=true, plToMedal=true,guiSort=9,sa2Id=PelnetiaSA2Id.Mklasse_Jm,lid=ZalnetecLid.Mklasse_Jm,inrxId=InrxId.Mklasse_Jm,premiering=true},
                    new Mklasse(){navn="Jr", beskyttet=false,nifId=NifId.Mklasse_Jr, sort=50,omskyting=true,medaljeJr=true,finale=true,plToMedal=true,guiSort=8,sa2Id=PelnetiaSA2Id.Mklasse_Jr,lid=ZalnetecLid.Mklasse_Jr,inrxId=InrxId.Mklasse_Jr,premiering=true},
                    new Mklasse(){navn="K", beskyttet=false,nifId=NifId.Mklasse_K,sort=60,omskyting=true,finale=true,plToMedal=true,guiSort=4,sa2Id=PelnetiaSA2Id.Mklasse_K,lid=ZalnetecLid.Mklasse_K,inrxId=InrxId.Mklasse_K,premiering=true},
                    new Mklasse(){navn="M", beskyttet=false,nifId=NifId.Mklasse_M, sort=70,omskyting=true,plToMedal=true,guiSort=3,sa2Id=PelnetiaSA2Id.Mklasse_M,lid=ZalnetecLid.Mklasse_M,inrxId=InrxId.Mklasse_M,premiering=true},
                    new Mklasse(){navn="Å", beskyttet=false,nifId=NifId.Mklasse_Apen, sort=80,omskyting=true,finale=true,plToMedal=true,guiSort=2,sa2Id=PelnetiaSA2Id.Mklasse_Apen,lid=ZalnetecLid.Mklasse_Apen,inrxId=InrxId.Mklasse_Apen,premiering=true},
                    new Mklasse(){navn="V55", beskyttet=false,nifId=NifId.Mklasse_V55, sort=90,plToMedal=true,guiSort=5,sa2Id=PelnetiaSA2Id.Mklasse_V55,lid=ZalnetecLid.Mklasse_V55,inrxId=InrxId.Mklasse_V55,premiering=true},
                    new Mklasse(){navn="V65", beskyttet=false,nifId=NifId.Mklasse_V65, sort=100,plToMedal=true,guiSort=6,sa2Id=PelnetiaSA2Id.Mklasse_V65,lid=ZalnetecLid.Mklasse_V65,inrxId=InrxId.Mklasse_V65,premiering=true},
                    new Mklasse(){navn="V73", beskyttet=false,nifId=NifId.Mklasse_V73, sort=110,plToMedal=true,guiSort=7,sa2Id=PelnetiaSA2Id.Mklasse_V73,lid=ZalnetecLid.Mklasse_V73,inrxId=InrxId.Mklasse_V73,premiering=true},
                    new Mklasse(){navn="V", beskyttet=false,nifId=NifId.Mklasse_V, sort=120,plToMedal=true,guiSort=12,sa2Id=PelnetiaSA2Id.Mklasse_V,lid=ZalnetecLid.Mklasse_V,inrxId=InrxId.Mklasse_V,premiering=true},
                    new Mklasse(){navn="SH1-P1-Jr", beskyttet=false,nifId=NifId.Mklasse_SH1_P1_J, sort=130,medaljeJr=true,plToMedal=true,guiSort=13,sa2Id=PelnetiaSA2Id.Mklasse_SH1_P1_J,lid=ZalnetecLid.Mklasse_SH1_P1_J,inrxId=InrxId.Mklasse_SH1_P1_J,premiering=true},
                    new Mklasse(){navn="SH1-P1", beskyttet=false,nifId=NifId.Mklasse_SH1_P1, sort=140,medaljeJr=true,plToMedal=true,guiSort=14,sa2Id=PelnetiaSA2Id.Mklasse_SH1_P1,lid=ZalnetecLid.Mklasse_SH1_P1,inrxId=InrxId.Mklasse_SH1_P1,premiering=true},
                    new Mklasse(){navn="SH1-P2", beskyttet=false,nifId=NifId.Mklasse_SH1_P2, sort=150,medaljeJr=true,plToMedal=true,guiSort=nrOfStartLagSt1,sa2Id=PelnetiaSA2Id.Mklasse_SH1_P2,lid=ZalnetecLid.Mklasse_SH1_P2,inrxId=InrxId.Mklasse_SH1_P2,premiering=true},
                    new Mklasse(){navn="SH1-P3-Jr", beskyttet=false,nifId=NifId.Mklasse_SH1_P3_J, sort=160,medaljeJr=true,plToMedal=true,guiSort=16,sa2Id=PelnetiaSA2Id.Mklasse_SH1_P3_J,lid=ZalnetecLid.Mklasse_SH1_P3_J,inrxId=InrxId.Mklasse_SH1_P3_J,premiering=true},
                    new Mklasse(){navn="SH1-P3", beskyttet=false,nifId=NifId.Mklasse_SH1_P3, sort=170,medaljeJr=true,plToMedal=true,guiSort=17,sa2Id=PelnetiaSA2Id.Mklasse_SH1_P3,lid=ZalnetecLid.Mklasse_SH1_P3,inrxId=InrxId.Mklasse_SH1_P3,premiering=true},
                    new Mklasse(){navn="SH1-P4", beskyttet=false,nifId=NifId.Mklasse_SH1_P4, sort=180,medaljeJr=true,plToMedal=true,guiSort=18,sa2Id=PelnetiaSA2Id.Mklasse_SH1_P4,lid=ZalnetecLid.Mklasse_SH1_P4,inrxId=InrxId.Mklasse_SH1_P4,premiering=true},
                    new Mklasse(){navn="SH1-P5", beskyttet=false,nifId=NifId.Mklasse_SH1_P5, sort=190,medaljeJr=true,plToMedal=true,guiSort=19,sa2Id=PelnetiaSA2Id.Mklasse_SH1_P5,lid=ZalnetecLid.Mklasse_SH1_P5,inrxId=InrxId.Mklasse_SH1_P5,premiering=true},
                    new Mklasse(){navn="SH-Åpen", beskyttet=false,nifId=NifId.Mklasse_None, sort=200, medaljeJr=true,plToMedal=true,guiSort=40,sa2Id=PelnetiaSA2Id.Mklasse_SH_Apen,lid=ZalnetecLid.Mklasse_SH_Apen,inrxId=InrxId.Mklasse_SH_Apen,premiering=true},
                    new Mklasse(){navn="U16", beskyttet=false,nifId=NifId.Klasse_U16, sort=25, medaljeJr=true,plToMedal=true,guiSort=51,sa2Id=PelnetiaSA2Id.Klasse_U16,lid=ZalnetecLid.Mklasse_U16, inrxId=InrxId.Mklasse_U16,premiering=true},
                    new Mklasse(){navn="U14", beskyttet=false,nifId=NifId.Klasse_U14, sort=24, medaljeJr=true,plToMedal=true,guiSort=52,sa2Id=PelnetiaSA2Id.Klasse_U14,lid=ZalnetecLid.Mklasse_U14, inrxId=InrxId.Mklasse_U14,premiering=true},
                    new Mklasse(){navn="U12", beskyttet=false,nifId=NifId.Klasse_U12, sort=23, medaljeJr=true,plToMedal=true,guiSort=53,sa2Id=PelnetiaSA2Id.Klasse_U12,lid=ZalnetecLid.Mklasse_U12, inrxId=InrxId.Mklasse_U12,premiering=true},
                };

                // The U16, U14 and U12 entries above mix id sources. nifId and sa2Id come from the
                // Klasse_ members, while lid and inrxId come from the Mklasse_ members. The
                // "SH-Åpen" entry uses NifId.Mklasse_None as its nifId.
                return ml;
            }
            catch (Exception ex)
            {
                // This catch behaves like the one in getDefaultKlasseList: the exception is
                // reported and an empty list is returned. insertMklasse then saves nothing.
                sendErrorMsg("SyraDor.DefDbConfig:getDefaultMKlasseList: " + ex.ToString());
                return new List<Mklasse>();
            }
        }

        /// <summary>
        /// Seeds four range types, each tagged with a ZalnetecLid value. insertBane later finds
        /// these rows by that lid and not by navn, so renaming navn does not break the lookup, but
        /// changing a lid does.
        /// </summary>
        void insertBaneType()
        {
            try
            {
                using (Ctx db = new Ctx())
                {
                    db.BaneType.Add(new BaneType() { navn = "10m", lid = ZalnetecLid.BaneType_10m });
                    db.BaneType.Add(new BaneType() { navn = "25m", lid = ZalnetecLid.BaneType_25m });
                    db.BaneType.Add(new BaneType() { navn = "50m", lid = ZalnetecLid.BaneType_50m });
                    db.BaneType.Add(new BaneType() { navn = "Felt", lid = ZalnetecLid.BaneType_Felt });
                    // All four rows go in one SaveChanges call, so either all of them are written
                    // or, if the save throws, none are.
                    db.SaveChanges();
                }
            }
            catch (Exception ex)
            {
                sendErrorMsg("SyraDor.DefDbConfig:insertBaneType: " + ex.ToString());
            }
        }

        /// <summary>
        /// Seeds the two range locations. Their names come from the shared baneLok1 and baneLok2
        /// members, which insertBane also uses to find these rows. The names here and the lookups
        /// there therefore stay in step as long as both use those members.
        /// </summary>
        void insertBaneLok()
        {
            try
            {
                using (Ctx db = new Ctx())
                {
                    db.BaneLok.Add(new BaneLok() { navn = baneLok1 });
                    db.BaneLok.Add(new BaneLok() { navn = baneLok2 });
                    db.SaveChanges();
                }
            }
            catch (Exception ex)
            {
                sendErrorMsg("SyraDor.DefDbConfig:insertBaneLok: " + ex.ToString());
            }
        }

        /// <summary>
        /// Adds five ranges, and each one needs the Id of an existing BaneLok and BaneType row.
        /// Every First call is a separate database query that runs while the Bane object is being
        /// built, before SaveChanges. If insertBaneLok or insertBaneType has not saved a matching
        /// row, First throws InvalidOperationException. The catch then reports it, and none of the
        /// five ranges is saved.
        /// </summary>
        void insertBane()
        {
            try
            {
                using (Ctx db = new Ctx())
                {
                    // When several rows match a name or lid, for example after seeding twice,
                    // First uses whichever matching row the query returns first.
                    db.Bane.Add(new Bane() { navn = "Luftbane", BaneLokId = db.BaneLok.First(p => p.navn == DefDbConfig.baneLok1).Id, BaneTypeId = db.BaneType.First(p => p.lid == ZalnetecLid.BaneType_10m).Id, standpl = DefDbConfig.nrOfStartLagSt5 });
                    db.Bane.Add(new Bane() { navn = "Innebane", BaneLokId = db.BaneLok.First(p => p.navn == DefDbConfig.baneLok1).Id, BaneTypeId = db.BaneType.First(p => p.lid == ZalnetecLid.BaneType_25m).Id, standpl = DefDbConfig.nrOfStartLagSt1 });
                    // "Innebane" and "Utebane" share the 25m type but sit at different locations,
                    // baneLok1 and baneLok2. "Utebane" is the only range here whose standpl is a
                    // literal (20); the others take standpl from nrOfStartLagSt1 or
                    // nrOfStartLagSt5.
                    db.Bane.Add(new Bane() { navn = "Utebane", BaneLokId = db.BaneLok.First(p => p.navn == DefDbConfig.baneLok2).Id, BaneTypeId = db.BaneType.First(p => p.lid == ZalnetecLid.BaneType_25m).Id, standpl = 20 });
                    db.Bane.Add(new Bane() { navn = "Feltbane", BaneLokId = db.BaneLok.First(p => p.navn == DefDbConfig.baneLok2).Id, BaneTypeId = db.BaneType.First(p => p.lid == ZalnetecLid.BaneType_Felt).Id, standpl = DefDbConfig.nrOfStartLagSt5 });
                    db.Bane.Add(new Bane() { navn = "Fribane", BaneLokId = db.BaneLok.First(p => p.navn == DefDbConfig.baneLok2).Id, BaneTypeId = db.BaneType.First(p => p.lid == ZalnetecLid.BaneType_50m).Id, standpl = DefDbConfig.nrOfStartLagSt5 });
                    db.SaveChanges();
                }
            }
            catch (Exception ex)
            {
                // The range rows are saved in a separate context from the types and locations they
                // refer to. A failure here leaves those earlier rows in place.
                sendErrorMsg("SyraDor.DefDbConfig:insertBane: " + ex.ToString());
            }
        }

        /// <summary>
        /// Seeds three live profiles. Only the first is inactive, and only the third has
        /// lockEnabled=true. Each has its own inrxId tag, and locId is set to nrOfStartLagSt5, then
        /// 20, then 30.
        /// </summary>
        void insertLiveProfiler()
        {
            try
            {
                using (Ctx db = new Ctx())
                {
                    db.LiveProfil.Add(new LiveProfil() { active = false, navn = "-", inrxId = InrxId.Live_inactive, lockEnabled = false, locId = nrOfStartLagSt5});
                    db.LiveProfil.Add(new LiveProfil() { active = true, navn = "Aktiv", inrxId = InrxId.Live_active, lockEnabled = false, locId = 20});
                    db.LiveProfil.Add(new LiveProfil() { active = true, navn = "Aktiv, med resultatlås", inrxId = InrxId.Live_active_lock, lockEnabled = true, locId = 30 });
                    db.SaveChanges();
                }
            }
            catch (Exception ex)
            {
                // The profiles are saved together in one SaveChanges call, so a failed save writes
                // none of the three. The error is reported and not rethrown, like in the other
                // insert methods.
                sendErrorMsg("SyraDor.DefDbConfig:insertLiveProfiler: " + ex.ToString());
            }
        }
    }
}
