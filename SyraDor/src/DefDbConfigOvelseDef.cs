/*
 * Seeds the OvelseDef table with a fixed catalogue of default exercise definitions, each tied to a
 * HovedOvelse row that is already stored. insertOvelseDef opens one Ctx and builds every OvelseDef
 * with an object initializer. It resolves each HovedOvelseId by looking up the parent HovedOvelse
 * through its lid, and Add only tracks the entity until a single SaveChanges at the end writes
 * them all. Counts and names such as nrOfStartLagSt5, nrOfStartLagSt1, nrOfDeltakere, prog2a and
 * prog4 come from other members of the partial DefDbConfig class. The HovedOvelse rows must be
 * saved before this runs, and any exception is passed to sendErrorMsg instead of reaching the
 * caller.
 */
using Microsoft.EntityFrameworkCore;
using GardaBex.Pelnetia;
using WelveVio;
using SyneTro;
using System;
using System.Linq;

namespace SyraDor
{
    /// <summary>
    /// Kun denne klassen skal benyttes til å sette inn default data. Dvs: HovedØvelse og ØvelseDef. startdata
    /// </summary>
    public partial class DefDbConfig
    {
        #region Opprett standard øvelser

        /// <summary>
        ///     * NB: Ikke endre på denne data. Nye eller modifiserte øvelsesdefinisjoner må legges inn i
        ///     * tabellen siden.
        /// </summary>
        private void insertOvelseDef()
        {
            // Everything from opening the context to SaveChanges sits in one try, so a failed
            // parent lookup, a failed Add or a failed save all end in the same catch below. The
            // method then returns normally, and the caller gets no signal beyond what sendErrorMsg
            // does with the text.
            try
            {
                // One context serves all 41 definitions, and the using block disposes it after
                // SaveChanges or after an exception. Add only tracks the new entities in this
                // context, so nothing reaches the database before SaveChanges, and an exception
                // thrown earlier leaves the table as it was. Nothing here checks whether
                // definitions with the same lid already exist, so each call adds the full set
                // again unless the database refuses it.
                using (Ctx ctx = new Ctx())
                {
                    #region Felt

                    // First of the ten Felt definitions, all under the HovedOvelse whose lid is
                    // ZalnetecLid.HovedOvelse_Felt. The parent key is read with First, which sends
                    // its own query to the database for each entity and throws
                    // InvalidOperationException when no row matches. That query does not see
                    // HovedOvelse entities that were only added to a context, so the parent rows
                    // must already be saved. The Felt group shares maxPerSerie 12 and maxTotalt
                    // 120 in its six-shot entries, sets mestOmskyting true and leaves ttList
                    // unset, unlike every non-Felt entry here.
                    ctx.OvelseDef.Add(new OvelseDef()
                    {
                        navn = "Felt Fin",
                        kortNavn = "Fin",
                        skuddpserie = 6,
                        serierpdelovelse1 = nrOfStartLagSt5,
                        HovedOvelseId = ctx.HovedOvelse.First(p => p.lid == ZalnetecLid.HovedOvelse_Felt).Id,
                        omsknavn1 = "",
                        serierpomsk1 = 1,
                        seriePerRang = 1,
                        omsknavn2 = "",
                        serierpomsk2 = 1,
                        klasseforing = true,
                        klassea = 97,
                        klasseb = 85,
                        klassec = 75,
                        beskyttet = true,
                        fsuid = "Finfelt",
                        nifId = NifId.OvelseDef_FeltFin,
                        mlCat = "F",
                        sort = nrOfStartLagSt5,
                        maxPerSerie = 12,
                        maxTotalt = 120,
                        liveTrackVal = 1023,
                        liveDigits = "0123456;",
                        sa2Id = PelnetiaSA2Id.OvelseDef_FeltFin,
                        mestOmskyting = true,
                        lid = ZalnetecLid.OvelseDef_FeltFin,
                        inrxId = InrxId.OvelseDef_FeltFin
                    });

                    // Differs from Felt Fin only in its names, fsuid, mlCat "G", the id constants
                    // and sort 20. Within each region the first entry takes sort = nrOfStartLagSt5
                    // and later entries count up 20, 30, 40 and on, so an entry inserted in the
                    // middle of a group needs a sort value that fits that sequence. The klassea,
                    // klasseb and klassec values 97, 85 and 75 are shared by the four Felt entries
                    // that set klasseforing true.
                    ctx.OvelseDef.Add(new OvelseDef()
                    {
                        navn = "Felt Grov",
                        kortNavn = "Grov",
                        skuddpserie = 6,
                        serierpdelovelse1 = nrOfStartLagSt5,
                        HovedOvelseId = ctx.HovedOvelse.First(p => p.lid == ZalnetecLid.HovedOvelse_Felt).Id,
                        omsknavn1 = "",
                        serierpomsk1 = 1,
                        seriePerRang = 1,
                        omsknavn2 = "",
                        serierpomsk2 = 1,
                        klasseforing = true,
                        klassea = 97,
                        klasseb = 85,
                        klassec = 75,
                        beskyttet = true,
                        fsuid = "Grovfelt",
                        nifId = NifId.OvelseDef_FeltGrov,
                        mlCat = "G",
                        sort = 20,
                        maxPerSerie = 12,
                        maxTotalt = 120,
                        liveTrackVal = 1023,
                        liveDigits = "0123456;",
                        sa2Id = PelnetiaSA2Id.OvelseDef_FeltGrov,
                        mestOmskyting = true,
                        lid = ZalnetecLid.OvelseDef_FeltGrov,
                        inrxId = InrxId.OvelseDef_FeltGrov
                    });

                    // Same six-shot layout as Fin and Grov, with mlCat "M" and sort 30. The
                    // initializer ends with a trailing comma after inrxId, which C# allows in
                    // object initializers, so entries with and without it build identical objects.
                    // nifId, sa2Id, lid and inrxId each come from their own constant class,
                    // through a member named after the exercise. A new Felt variant therefore
                    // needs a matching member in each of those classes before this code compiles.
                    ctx.OvelseDef.Add(new OvelseDef()
                    {
                        navn = "Felt Militær",
                        kortNavn = "Mil",
                        skuddpserie = 6,
                        serierpdelovelse1 = nrOfStartLagSt5,
                        HovedOvelseId = ctx.HovedOvelse.First(p => p.lid == ZalnetecLid.HovedOvelse_Felt).Id,
                        omsknavn1 = "",
                        serierpomsk1 = 1,
                        seriePerRang = 1,
                        omsknavn2 = "",
                        serierpomsk2 = 1,
                        klasseforing = true,
                        klassea = 97,
                        klasseb = 85,
                        klassec = 75,
                        beskyttet = true,
                        fsuid = "Militærfelt",
                        nifId = NifId.OvelseDef_FeltMil,
                        mlCat = "M",
                        sort = 30,
                        maxPerSerie = 12,
                        maxTotalt = 120,
                        liveTrackVal = 1023,
                        liveDigits = "0123456;",
                        sa2Id = PelnetiaSA2Id.OvelseDef_FeltMil,
                        mestOmskyting = true,
                        lid = ZalnetecLid.OvelseDef_FeltMil,
                        inrxId = InrxId.OvelseDef_FeltMil,
                    });

                    // Last of the Felt entries with klasseforing true, with mlCat "R" and sort 40.
                    // Its liveDigits "0123456;" runs from 0 to 6, and 6 is also the skuddpserie of
                    // every six-shot Felt entry. The five-shot entries below use "012345;", so in
                    // the shown entries the highest digit equals skuddpserie, and the two fields
                    // are edited separately.
                    ctx.OvelseDef.Add(new OvelseDef()
                    {
                        navn = "Felt Revolver",
                        kortNavn = "Rev",
                        skuddpserie = 6,
                        serierpdelovelse1 = nrOfStartLagSt5,
                        HovedOvelseId = ctx.HovedOvelse.First(p => p.lid == ZalnetecLid.HovedOvelse_Felt).Id,
                        omsknavn1 = "",
                        serierpomsk1 = 1,
                        seriePerRang = 1,
                        omsknavn2 = "",
                        serierpomsk2 = 1,
                        klasseforing = true,
                        klassea = 97,
                        klasseb = 85,
                        klassec = 75,
                        beskyttet = true,
                        fsuid = "Revolverfelt",
                        nifId = NifId.OvelseDef_FeltRev,
                        mlCat = "R",
                        sort = 40,
                        maxPerSerie = 12,
                        maxTotalt = 120,
                        liveTrackVal = 1023,
                        liveDigits = "0123456;",
                        sa2Id = PelnetiaSA2Id.OvelseDef_FeltRev,
                        mestOmskyting = true,
                        lid = ZalnetecLid.OvelseDef_FeltRev,
                        inrxId = InrxId.OvelseDef_FeltRev,
                    });

                    // First five-shot Felt entry: skuddpserie drops to 5, liveDigits to "012345;"
                    // and maxTotalt to 100. maxPerSerie is taken from nrOfStartLagSt5 instead of
                    // the literal 12 used by the six-shot entries. klasseforing and the klassea to
                    // klassec values are not set, so this entry and the three that follow keep
                    // whatever defaults OvelseDef gives those members.
                    ctx.OvelseDef.Add(new OvelseDef()
                    {
                        navn = "Felt Sp-Pistol",
                        kortNavn = "Sp.Pist", //senere rev=Sp.rev
                        skuddpserie = 5,
                        serierpdelovelse1 = nrOfStartLagSt5,
                        HovedOvelseId = ctx.HovedOvelse.First(p => p.lid == ZalnetecLid.HovedOvelse_Felt).Id,
                        omsknavn1 = "",
                        serierpomsk1 = 1,
                        seriePerRang = 1,
                        omsknavn2 = "",
                        serierpomsk2 = 1,
                        beskyttet = true,
                        fsuid = "Spesialpistol",
                        nifId = NifId.OvelseDef_FeltSpPist,
                        mlCat = "SP",
                        sort = 50,
                        maxPerSerie = nrOfStartLagSt5,
                        maxTotalt = 100,
                        liveTrackVal = 1023,
                        liveDigits = "012345;",
                        sa2Id = PelnetiaSA2Id.OvelseDef_FeltSpPist,
                        mestOmskyting = true,
                        lid = ZalnetecLid.OvelseDef_FeltSpPist,
                        inrxId = InrxId.OvelseDef_FeltSpPist,
                    });

                    // Twin of Felt Sp-Pistol with mlCat "SR", fsuid "Spesialrevolver" and sort 60;
                    // every other numeric field matches it. Nothing here shares a template between
                    // the five-shot Felt entries (Sp-Pistol, Sp-Revolver, Magnum-1 and Magnum-2),
                    // so a change to their common values has to be made in all four by hand.
                    ctx.OvelseDef.Add(new OvelseDef()
                    {
                        navn = "Felt Sp-Revolver",
                        kortNavn = "Sp.Rev", //senere rev=Sp.rev
                        skuddpserie = 5,
                        serierpdelovelse1 = nrOfStartLagSt5,
                        HovedOvelseId = ctx.HovedOvelse.First(p => p.lid == ZalnetecLid.HovedOvelse_Felt).Id,
                        omsknavn1 = "",
                        serierpomsk1 = 1,
                        seriePerRang = 1,
                        omsknavn2 = "",
                        serierpomsk2 = 1,
                        beskyttet = true,
                        fsuid = "Spesialrevolver",
                        nifId = NifId.OvelseDef_FeltSpRev,
                        mlCat = "SR",
                        sort = 60,
                        maxPerSerie = nrOfStartLagSt5,
                        maxTotalt = 100,
                        liveTrackVal = 1023,
                        liveDigits = "012345;",
                        sa2Id = PelnetiaSA2Id.OvelseDef_FeltSpRev,
                        mestOmskyting = true,
                        lid = ZalnetecLid.OvelseDef_FeltSpRev,
                        inrxId = InrxId.OvelseDef_FeltSpRev,
                    });

                    // Five-shot Felt entry with mlCat "M1" and sort 70, otherwise matching
                    // Sp-Pistol and Sp-Revolver value for value. Its fsuid is the short string
                    // "fm1", while the six-shot Felt entries use full words such as "Finfelt"; the
                    // string is stored exactly as written.
                    ctx.OvelseDef.Add(new OvelseDef()
                    {
                        navn = "Felt Magnum-1",
                        kortNavn = "Mag.1",
                        skuddpserie = 5,
                        serierpdelovelse1 = nrOfStartLagSt5,
                        HovedOvelseId = ctx.HovedOvelse.First(p => p.lid == ZalnetecLid.HovedOvelse_Felt).Id,
                        omsknavn1 = "",
                        serierpomsk1 = 1,
                        seriePerRang = 1,
                        omsknavn2 = "",
                        serierpomsk2 = 1,
                        beskyttet = true,
                        fsuid = "fm1",
                        nifId = NifId.OvelseDef_FeltMag1,
                        mlCat = "M1",
                        sort = 70,
                        maxPerSerie = nrOfStartLagSt5,
                        maxTotalt = 100,
                        liveTrackVal = 1023,
                        liveDigits = "012345;",
                        sa2Id = PelnetiaSA2Id.OvelseDef_FeltMag1,
                        mestOmskyting = true,
                        lid = ZalnetecLid.OvelseDef_FeltMag1,
                        inrxId = InrxId.OvelseDef_FeltMag1,
                    });

                    // Last five-shot Felt entry, identical to Magnum-1 apart from the 2 in its
                    // names, fsuid "fm2", mlCat "M2", sort 80 and the Mag2 id constants. The sort
                    // values 20 through 80 in this region stay ten apart, which leaves 90 and 100
                    // for the two red-dot entries that follow.
                    ctx.OvelseDef.Add(new OvelseDef()
                    {
                        navn = "Felt Magnum-2",
                        kortNavn = "Mag.2",
                        skuddpserie = 5,
                        serierpdelovelse1 = nrOfStartLagSt5,
                        HovedOvelseId = ctx.HovedOvelse.First(p => p.lid == ZalnetecLid.HovedOvelse_Felt).Id,
                        omsknavn1 = "",
                        serierpomsk1 = 1,
                        seriePerRang = 1,
                        omsknavn2 = "",
                        serierpomsk2 = 1,
                        beskyttet = true,
                        fsuid = "fm2",
                        nifId = NifId.OvelseDef_FeltMag2,
                        mlCat = "M2",
                        sort = 80,
                        maxPerSerie = nrOfStartLagSt5,
                        maxTotalt = 100,
                        liveTrackVal = 1023,
                        liveDigits = "012345;",
                        sa2Id = PelnetiaSA2Id.OvelseDef_FeltMag2,
                        mestOmskyting = true,
                        lid = ZalnetecLid.OvelseDef_FeltMag2,
                        inrxId = InrxId.OvelseDef_FeltMag2,
                    });

                    // The red-dot variants set klasseforing to false and use NifId.OvelseDef_None.
                    // They still have their own sa2Id, lid and inrxId.
                    ctx.OvelseDef.Add(new OvelseDef()
                    {
                        navn = "Felt Militær Rødpunkt",
                        kortNavn = "Mil.Rp",
                        skuddpserie = 6,
                        serierpdelovelse1 = nrOfStartLagSt5,
                        HovedOvelseId = ctx.HovedOvelse.First(p => p.lid == ZalnetecLid.HovedOvelse_Felt).Id,
                        omsknavn1 = "",
                        serierpomsk1 = 1,
                        seriePerRang = 1,
                        omsknavn2 = "",
                        serierpomsk2 = 1,
                        klasseforing = false,
                        beskyttet = true,
                        fsuid = "Militærfelt-Rp",
                        nifId = NifId.OvelseDef_None,
                        mlCat = "M-R",
                        sort = 90,
                        maxPerSerie = 12,
                        maxTotalt = 120,
                        liveTrackVal = 1023,
                        liveDigits = "0123456;",
                        sa2Id = PelnetiaSA2Id.OvelseDef_FeltMilRp,
                        mestOmskyting = true,
                        lid = ZalnetecLid.OvelseDef_FeltMilRp,
                        inrxId = InrxId.OvelseDef_FeltMilRp,
                    });

                    // Second red-dot entry, built like Felt Revolver with six shots, maxPerSerie
                    // 12, maxTotalt 120 and liveDigits "0123456;", but with mlCat "R-R", fsuid
                    // "Revolverfelt-Rp" and sort 100. Because klasseforing is false, its klassea
                    // to klassec members are not set at all, the same as Felt Militær Rødpunkt
                    // above.
                    ctx.OvelseDef.Add(new OvelseDef()
                    {
                        navn = "Felt Revolver Rødpunkt",
                        kortNavn = "Rev.Rp",
                        skuddpserie = 6,
                        serierpdelovelse1 = nrOfStartLagSt5,
                        HovedOvelseId = ctx.HovedOvelse.First(p => p.lid == ZalnetecLid.HovedOvelse_Felt).Id,
                        omsknavn1 = "",
                        serierpomsk1 = 1,
                        seriePerRang = 1,
                        omsknavn2 = "",
                        serierpomsk2 = 1,
                        klasseforing = false,
                        beskyttet = true,
                        fsuid = "Revolverfelt-Rp",
                        nifId = NifId.OvelseDef_None,
                        mlCat = "R-R",
                        sort = 100,
                        maxPerSerie = 12,
                        maxTotalt = 120,
                        liveTrackVal = 1023,
                        liveDigits = "0123456;",
                        sa2Id = PelnetiaSA2Id.OvelseDef_FeltRevRp,
                        mestOmskyting = true,
                        lid = ZalnetecLid.OvelseDef_FeltRevRp,
                        inrxId = InrxId.OvelseDef_FeltRevRp,
                    });


                    #endregion

                    #region Fri Pistol 2 program

                    // Opens the free-pistol group. navn comes from prog2a, a member defined
                    // elsewhere in the class, so the stored name follows that member. Here
                    // skuddpserie is nrOfStartLagSt5 and serierpdelovelse1 is 6, the reverse of
                    // the Felt entries, and maxTotalt is nrOfDeltakere. mlTarget lists six
                    // ';'-terminated target codes, the same count as serierpdelovelse1. klassea
                    // 525, klasseb 495 and klassec 450 descend as in the Felt group.
                    ctx.OvelseDef.Add(new OvelseDef()
                    {
                        navn = prog2a,
                        kortNavn = "Fri",
                        skuddpserie = nrOfStartLagSt5,
                        serierpdelovelse1 = 6,
                        HovedOvelseId = ctx.HovedOvelse.First(p => p.lid == ZalnetecLid.HovedOvelse_Fri_A).Id,
                        serierpomsk1 = 1,
                        seriePerRang = 1,
                        finalister = 0,
                        klasseforing = true,
                        klassea = 525,
                        klasseb = 495,
                        klassec = 450,
                        beskyttet = true,
                        fsuid = "f",
                        nifId = NifId.OvelseDef_FriA,
                        mlCat = "",
                        sort = nrOfStartLagSt5,
                        maxPerSerie = 100,
                        maxTotalt = nrOfDeltakere,
                        mlTarget = "ISSF25PR;ISSF25PR;ISSF25PR;ISSF25PR;ISSF25PR;ISSF25PR;",
                        liveTrackVal = 63,
                        liveDigits = "123456789oOxX-;",
                        sa2Id = PelnetiaSA2Id.OvelseDef_FriA,
                        lid = ZalnetecLid.OvelseDef_FriA,
                        inrxId = InrxId.OvelseDef_FriA,
                        ttList = true

                    });

                    // Companion of the entry above under HovedOvelse_Fri_B, with navn from prog2b,
                    // fsuid "fb" and sort 20. Unlike Fri A, it sets neither serierpomsk1 nor
                    // finalister, so those members keep the OvelseDef defaults. Its mlTarget
                    // repeats "INT25COLT" six times where Fri A repeats "ISSF25PR".
                    ctx.OvelseDef.Add(new OvelseDef()
                    {
                        navn = prog2b,
                        kortNavn = "Fri.B",
                        skuddpserie = nrOfStartLagSt5,
                        serierpdelovelse1 = 6,
                        HovedOvelseId = ctx.HovedOvelse.First(p => p.lid == ZalnetecLid.HovedOvelse_Fri_B).Id,
                        seriePerRang = 1,
                        klasseforing = true,
                        klassea = 525,
                        klasseb = 495,
                        klassec = 450,
                        beskyttet = true,
                        fsuid = "fb",
                        nifId = NifId.OvelseDef_FriB,
                        mlCat = "",
                        sort = 20,
                        maxPerSerie = 100,
                        maxTotalt = nrOfDeltakere,
                        mlTarget = "INT25COLT;INT25COLT;INT25COLT;INT25COLT;INT25COLT;INT25COLT;",
                        liveTrackVal = 63,
                        liveDigits = "123456789oOxX-;",
                        sa2Id = PelnetiaSA2Id.OvelseDef_FriB,
                        lid = ZalnetecLid.OvelseDef_FriB,
                        inrxId = InrxId.OvelseDef_FriB,
                        ttList = true

                    });

                    #endregion

                    #region Fri Pistol 30 ST

                    // Three-series variant under the same HovedOvelse_Fri_A parent as the first
                    // free-pistol entry, placed after Fri A and Fri B by sort 30. It sets no fsuid
                    // and no nifId and has klasseforing false, while its sa2Id, lid and inrxId use
                    // the FriC constants. With maxPerSerie 100 and serierpdelovelse1 3, maxTotalt
                    // 300 is 3 × 100. mlTarget has three codes, and liveTrackVal is 7 here against
                    // 63 in the six-series free-pistol entries.
                    ctx.OvelseDef.Add(new OvelseDef()
                    {
                        navn = "Fripistol ST",
                        kortNavn = "Fri.ST",
                        skuddpserie = nrOfStartLagSt5,
                        serierpdelovelse1 = 3,
                        HovedOvelseId = ctx.HovedOvelse.First(p => p.lid == ZalnetecLid.HovedOvelse_Fri_A).Id,
                        serierpomsk1 = 1,
                        seriePerRang = 1,
                        finalister = 0,
                        klasseforing = false,
                        beskyttet = true,
                        mlCat = "",
                        sort = 30,
                        maxPerSerie = 100,
                        maxTotalt = 300,
                        mlTarget = "ISSF25PR;ISSF25PR;ISSF25PR;",
                        liveTrackVal = 7,
                        liveDigits = "123456789oOxX-;",
                        sa2Id = PelnetiaSA2Id.OvelseDef_FriC,
                        lid = ZalnetecLid.OvelseDef_FriC,
                        inrxId = InrxId.OvelseDef_FriC,
                        ttList = true

                    });

                    #endregion

                    #region Luftpistol 2 program (med og uten side-børs)

                    // Luftpistol entry under HovedOvelse_Luft_A with four series
                    // (serierpdelovelse1 = 4) and maxTotalt 400, which is 4 × the maxPerSerie of
                    // 100. mlTarget still lists six codes, so its length is not tied to the series
                    // count in this entry. liveTrackVal comes from nrOfStartLagSt1 rather than a
                    // literal, the only entry here where it does, and finalister is set to 0.
                    ctx.OvelseDef.Add(new OvelseDef()
                    {
                        navn = "Luftpistol 40",
                        kortNavn = "Luft.40",
                        skuddpserie = nrOfStartLagSt5,
                        serierpdelovelse1 = 4,
                        HovedOvelseId = ctx.HovedOvelse.First(p => p.lid == ZalnetecLid.HovedOvelse_Luft_A).Id,
                        serierpomsk1 = 1,
                        seriePerRang = 1,
                        finalister = 0,
                        klasseforing = true,
                        klassea = 375,
                        klasseb = 355,
                        klassec = 335,
                        beskyttet = true,
                        fsuid = "l40",
                        nifId = NifId.OvelseDef_LuftA40,
                        mlCat = "40",
                        sort = nrOfStartLagSt5,
                        maxPerSerie = 100,
                        maxTotalt = 400,
                        mlTarget = "ISSF10P;ISSF10P;ISSF10P;ISSF10P;ISSF10P;ISSF10P;",
                        liveTrackVal = nrOfStartLagSt1,
                        liveDigits = "123456789oOxX-;",
                        sa2Id = PelnetiaSA2Id.OvelseDef_LuftA40,
                        lid = ZalnetecLid.OvelseDef_LuftA40,
                        inrxId = InrxId.OvelseDef_LuftA40,
                        ttList = true

                    });

                    // Six-series Luftpistol entry with sort 20, higher klassea, klasseb and
                    // klassec values (565, 535, 505) than the 40 entry, and finalister 8. That is
                    // the only non-zero finalister in its region. maxTotalt uses nrOfDeltakere
                    // here, like the other six-series entries Fri A and Fri B, rather than a
                    // literal.
                    ctx.OvelseDef.Add(new OvelseDef()
                    {
                        navn = "Luftpistol 60",
                        kortNavn = "Luft.60",
                        skuddpserie = nrOfStartLagSt5,
                        serierpdelovelse1 = 6,
                        HovedOvelseId = ctx.HovedOvelse.First(p => p.lid == ZalnetecLid.HovedOvelse_Luft_A).Id,
                        serierpomsk1 = 1,
                        seriePerRang = 1,
                        finalister = 8,
                        klasseforing = true,
                        klassea = 565,
                        klasseb = 535,
                        klassec = 505,
                        beskyttet = true,
                        fsuid = "l60",
                        nifId = NifId.OvelseDef_LuftA60,
                        mlCat = "60",
                        sort = 20,
                        maxPerSerie = 100,
                        maxTotalt = nrOfDeltakere,
                        mlTarget = "ISSF10P;ISSF10P;ISSF10P;ISSF10P;ISSF10P;ISSF10P;",
                        liveTrackVal = 63,
                        liveDigits = "123456789oOxX-;",
                        sa2Id = PelnetiaSA2Id.OvelseDef_LuftA60,
                        lid = ZalnetecLid.OvelseDef_LuftA60,
                        inrxId = InrxId.OvelseDef_LuftA60,
                        ttList = true

                    });

                    // Three-series ST entry under HovedOvelse_Luft_A with sort 30. It is shaped
                    // like Fripistol ST: no fsuid or nifId, klasseforing false, maxTotalt 300 (3
                    // series × 100), liveTrackVal 7 and three mlTarget codes. Its id constants are
                    // the LuftF members rather than names built from 30 or ST, so a lookup of this
                    // definition by lid uses ZalnetecLid.OvelseDef_LuftF.
                    ctx.OvelseDef.Add(new OvelseDef()
                    {
                        navn = "Luftpistol 30 ST",
                        kortNavn = "Luft.ST",
                        skuddpserie = nrOfStartLagSt5,
                        serierpdelovelse1 = 3,
                        HovedOvelseId = ctx.HovedOvelse.First(p => p.lid == ZalnetecLid.HovedOvelse_Luft_A).Id,
                        serierpomsk1 = 1,
                        seriePerRang = 1,
                        finalister = 0,
                        klasseforing = false,
                        beskyttet = true,
                        mlCat = "",
                        sort = 30,
                        maxPerSerie = 100,
                        maxTotalt = 300,
                        mlTarget = "ISSF10P;ISSF10P;ISSF10P;",
                        liveTrackVal = 7,
                        liveDigits = "123456789oOxX-;",
                        sa2Id = PelnetiaSA2Id.OvelseDef_LuftF,
                        lid = ZalnetecLid.OvelseDef_LuftF,
                        inrxId = InrxId.OvelseDef_LuftF,
                        ttList = true

                    });

                    #endregion

                    #region Luftpistol Fall. (med og uten side-børs)

                    // Single-shot series: skuddpserie is 1 and serierpdelovelse1 is 8, so with
                    // maxPerSerie 5 the maxTotalt of 40 is 8 × 5. Its parent is
                    // HovedOvelse_Luft_B. liveDigits "12345-;" lists only 1 to 5 plus '-', so its
                    // highest digit equals maxPerSerie rather than the 9 found in most other
                    // non-Felt strings. It sets no mlTarget.
                    ctx.OvelseDef.Add(new OvelseDef()
                    {
                        navn = "Luftpistol Fallf. 40",
                        kortNavn = "L.Fallf.40",
                        skuddpserie = 1,
                        serierpdelovelse1 = 8,
                        HovedOvelseId = ctx.HovedOvelse.First(p => p.lid == ZalnetecLid.HovedOvelse_Luft_B).Id,
                        omsknavn1 = "",
                        serierpomsk1 = 1,
                        seriePerRang = 1,
                        omsknavn2 = "",
                        serierpomsk2 = 1,
                        klasseforing = true,
                        klassea = 35,
                        klasseb = 30,
                        klassec = 25,
                        beskyttet = true,
                        fsuid = "lf",
                        nifId = NifId.OvelseDef_LuftB,
                        mlCat = "",
                        sort = nrOfStartLagSt5,
                        maxPerSerie = 5,
                        maxTotalt = 40,
                        liveTrackVal = 255,
                        liveDigits = "12345-;",
                        sa2Id = PelnetiaSA2Id.OvelseDef_LuftB,
                        lid = ZalnetecLid.OvelseDef_LuftB,
                        inrxId = InrxId.OvelseDef_LuftB,
                        ttList = true

                    });

                    // Five shots in each of 8 series under HovedOvelse_Luft_C. With maxPerSerie
                    // 50, the maxTotalt of 400 is 8 × 50. Of all the liveDigits strings that start
                    // with 1 to 9, "123456789xX-;" is the only one without the 'o' and 'O'
                    // characters. Like the entry above, it sets no mlTarget, unlike the Luftpistol
                    // entries under HovedOvelse_Luft_A.
                    ctx.OvelseDef.Add(new OvelseDef()
                    {
                        navn = "Luftpistol Std. 40",
                        kortNavn = "L.Std.40",
                        skuddpserie = 5,
                        serierpdelovelse1 = 8,
                        HovedOvelseId = ctx.HovedOvelse.First(p => p.lid == ZalnetecLid.HovedOvelse_Luft_C).Id,
                        omsknavn1 = "",
                        serierpomsk1 = 1,
                        seriePerRang = 1,
                        omsknavn2 = "",
                        serierpomsk2 = 1,
                        klasseforing = true,
                        klassea = 360,
                        klasseb = 350,
                        klassec = 333,
                        beskyttet = true,
                        fsuid = "ls4",
                        nifId = NifId.OvelseDef_LuftC,
                        mlCat = "",
                        sort = nrOfStartLagSt5,
                        maxPerSerie = 50,
                        maxTotalt = 400,
                        liveTrackVal = 255,
                        liveDigits = "123456789xX-;",
                        sa2Id = PelnetiaSA2Id.OvelseDef_LuftC,
                        lid = ZalnetecLid.OvelseDef_LuftC,
                        inrxId = InrxId.OvelseDef_LuftC,
                        ttList = true

                    });

                    #endregion

                    #region Luftpistol Sprint 4 Nasjonal stilling (med og uten side-børs)

                    // navn is prog3d from elsewhere in the class. Six series of five shots with
                    // maxPerSerie 50 give maxTotalt 300 (6 × 50), and seriePerRang is 2 where all
                    // earlier entries use 1. mlTarget repeats "PELNETIA10PSPRINT" six times.
                    // liveDigits "56789oOxX-;" starts at 5, like the Silhuett and Hurtig entries
                    // further down, and klasseforing is not set.
                    ctx.OvelseDef.Add(new OvelseDef()
                    {
                        navn = prog3d,
                        kortNavn = "Sprint",
                        skuddpserie = 5,
                        serierpdelovelse1 = 6,
                        HovedOvelseId = ctx.HovedOvelse.First(p => p.lid == ZalnetecLid.HovedOvelse_Luft_D).Id,
                        seriePerRang = 2,
                        beskyttet = true,
                        fsuid = "sl",
                        nifId = NifId.OvelseDef_LuftD,
                        mlCat = "",
                        sort = nrOfStartLagSt5,
                        maxPerSerie = 50,
                        maxTotalt = 300,
                        mlTarget = "PELNETIA10PSPRINT;PELNETIA10PSPRINT;PELNETIA10PSPRINT;PELNETIA10PSPRINT;PELNETIA10PSPRINT;PELNETIA10PSPRINT;",
                        liveTrackVal = 63,
                        liveDigits = "56789oOxX-;",
                        sa2Id = PelnetiaSA2Id.OvelseDef_LuftD,
                        lid = ZalnetecLid.OvelseDef_LuftD,
                        inrxId = InrxId.OvelseDef_LuftD,
                        ttList = true

                    });

                    #endregion

                    #region Grov pistol SIL3 2 program

                    // First multi-part definition: six sub-exercises named by delovelsenavn1 to
                    // delovelsenavn6 ("8 Sek", "6 Sek", "4 Sek" twice over) with 2 series each,
                    // giving 12 series of 5 shots. The stage members group them: sub-exercises 1
                    // to 3 are stage 1 and 4 to 6 are stage 2, so each stage holds one 8, 6, 4
                    // sequence. finalister is 6, and both omsknavn fields are "4 Sek" with one
                    // series each. liveTrackVal is 4095, the value shared by the other
                    // twelve-series entries: Standard, Finpistol, Grovpistol and the Hurtig group.
                    ctx.OvelseDef.Add(new OvelseDef()
                    {
                        navn = prog4,
                        kortNavn = "Sil",
                        skuddpserie = 5,
                        delovelsenavn1 = "8 Sek",
                        serierpdelovelse1 = 2,
                        delovelsenavn2 = "6 Sek",
                        serierpdelovelse2 = 2,
                        delovelsenavn3 = "4 Sek",
                        serierpdelovelse3 = 2,
                        delovelsenavn4 = "8 Sek",
                        serierpdelovelse4 = 2,
                        delovelsenavn5 = "6 Sek",
                        serierpdelovelse5 = 2,
                        delovelsenavn6 = "4 Sek",
                        serierpdelovelse6 = 2,
                        HovedOvelseId = ctx.HovedOvelse.First(p => p.lid == ZalnetecLid.HovedOvelse_Silhuett).Id,
                        finalister = 6,
                        omsknavn1 = "4 Sek",
                        seriePerRang = 2,
                        serierpomsk1 = 1,
                        omsknavn2 = "4 Sek",
                        serierpomsk2 = 1,
                        klasseforing = true,
                        klassea = 550,
                        klasseb = 520,
                        klassec = 470,
                        beskyttet = true,
                        fsuid = "si",
                        nifId = NifId.OvelseDef_Silhuett,
                        mlCat = "",
                        sort = nrOfStartLagSt5,
                        maxPerSerie = 50,
                        maxTotalt = nrOfDeltakere,
                        mlTarget = "ISSF25RF;ISSF25RF;ISSF25RF;ISSF25RF;ISSF25RF;ISSF25RF;",
                        liveTrackVal = 4095,
                        liveDigits = "56789oOxX-;",
                        sa2Id = PelnetiaSA2Id.OvelseDef_Silhuett,
                        lid = ZalnetecLid.OvelseDef_Silhuett,
                        inrxId = InrxId.OvelseDef_Silhuett,
                        ttList = true,

                        stage1 = 1, stage2 = 1, stage3 = 1,
                        stage4 = 2, stage5 = 2, stage6 = 2
                    });

                    #endregion

                    #region Grov pistol STD 3 stagers

                    // navn comes from prog5. Three sub-exercises of 4 series each ("150 Sek", "20
                    // Sek", "10 Sek") give 12 series of 5 shots, or 60 shots. stage1 to stage3 are
                    // 1, 2 and 3, so each sub-exercise is its own stage, unlike Silhuett where
                    // three share one. Both omsknavn fields name the last sub-exercise, "10 Sek".
                    // maxTotalt is nrOfDeltakere, and no finalister value is set.
                    ctx.OvelseDef.Add(new OvelseDef()
                    {
                        navn = prog5,
                        kortNavn = "Std",
                        skuddpserie = 5,
                        delovelsenavn1 = "150 Sek",
                        serierpdelovelse1 = 4,
                        delovelsenavn2 = "20 Sek",
                        serierpdelovelse2 = 4,
                        delovelsenavn3 = "10 Sek",
                        serierpdelovelse3 = 4,
                        HovedOvelseId = ctx.HovedOvelse.First(p => p.lid == ZalnetecLid.HovedOvelse_Standard).Id,
                        omsknavn1 = "10 Sek",
                        serierpomsk1 = 1,
                        omsknavn2 = "10 Sek",
                        serierpomsk2 = 1,
                        seriePerRang = 2,
                        klasseforing = true,
                        klassea = 550,
                        klasseb = 520,
                        klassec = 480,
                        beskyttet = true,
                        fsuid = "s",
                        nifId = NifId.OvelseDef_Standard,
                        mlCat = "",
                        sort = nrOfStartLagSt5,
                        maxPerSerie = 50,
                        maxTotalt = nrOfDeltakere,
                        mlTarget = "ISSF25PR;ISSF25PR;ISSF25PR;ISSF25PR;ISSF25PR;ISSF25PR;",
                        liveTrackVal = 4095,
                        liveDigits = "123456789oOxX-;",
                        sa2Id = PelnetiaSA2Id.OvelseDef_Standard,
                        lid = ZalnetecLid.OvelseDef_Standard,
                        inrxId = InrxId.OvelseDef_Standard,
                        ttList = true,

                        stage1 = 1, stage2 = 2, stage3 = 3
                    });

                    #endregion

                    #region Grov pistol Final 2 stagers

                    // Two sub-exercises, "Presisjon" and "Duell", of 6 series each give 12 series
                    // of 5 shots, with stage1 = 1 and stage2 = 2. The first mlTarget code is
                    // ISSF25PR and the remaining five are ISSF25RF. liveDigits holds two
                    // ';'-terminated groups, "123456789oOxX-;" and "56789oOxX-;", where most
                    // entries have one. finalister is 8, and the parent is HovedOvelse_VM.
                    ctx.OvelseDef.Add(new OvelseDef()
                    {
                        navn = "Finpistol",
                        kortNavn = "Fin",
                        skuddpserie = 5,
                        delovelsenavn1 = "Presisjon",
                        serierpdelovelse1 = 6,
                        delovelsenavn2 = "Duell",
                        serierpdelovelse2 = 6,
                        HovedOvelseId = ctx.HovedOvelse.First(p => p.lid == ZalnetecLid.HovedOvelse_VM).Id,
                        finalister = 8,
                        omsknavn1 = "Duell",
                        serierpomsk1 = 1,
                        omsknavn2 = "Duell",
                        serierpomsk2 = 1,
                        seriePerRang = 2,
                        klasseforing = true,
                        klassea = 570,
                        klasseb = 540,
                        klassec = 505,
                        beskyttet = true,
                        fsuid = "vf",
                        nifId = NifId.OvelseDef_Finpistol,
                        mlCat = "F",
                        sort = nrOfStartLagSt5,
                        maxPerSerie = 50,
                        maxTotalt = nrOfDeltakere,
                        mlTarget = "ISSF25PR;ISSF25RF;ISSF25RF;ISSF25RF;ISSF25RF;ISSF25RF;",
                        liveTrackVal = 4095,
                        liveDigits = "123456789oOxX-;56789oOxX-;",
                        sa2Id = PelnetiaSA2Id.OvelseDef_Finpistol,
                        lid = ZalnetecLid.OvelseDef_Finpistol,
                        inrxId = InrxId.OvelseDef_Finpistol,
                        ttList = true,

                        stage1 = 1, stage2 = 2
                    });

                    // Same layout as Finpistol, with the same two-group liveDigits and the same
                    // mlTarget, but with mlCat "G", fsuid "vg", sort 20 and the Grovpistol id
                    // constants. It sets no finalister, so in this pair only Finpistol carries the
                    // value 8.
                    ctx.OvelseDef.Add(new OvelseDef()
                    {
                        navn = "Grovpistol",
                        kortNavn = "Grov",
                        skuddpserie = 5,
                        delovelsenavn1 = "Presisjon",
                        serierpdelovelse1 = 6,
                        delovelsenavn2 = "Duell",
                        serierpdelovelse2 = 6,
                        HovedOvelseId = ctx.HovedOvelse.First(p => p.lid == ZalnetecLid.HovedOvelse_VM).Id,
                        omsknavn1 = "Duell",
                        serierpomsk1 = 1,
                        omsknavn2 = "Duell",
                        serierpomsk2 = 1,
                        seriePerRang = 2,
                        klasseforing = true,
                        klassea = 570,
                        klasseb = 540,
                        klassec = 505,
                        beskyttet = true,
                        fsuid = "vg",
                        nifId = NifId.OvelseDef_Grovpistol,
                        mlCat = "G",
                        sort = 20,
                        maxPerSerie = 50,
                        maxTotalt = nrOfDeltakere,
                        mlTarget = "ISSF25PR;ISSF25RF;ISSF25RF;ISSF25RF;ISSF25RF;ISSF25RF;",
                        liveTrackVal = 4095,
                        liveDigits = "123456789oOxX-;56789oOxX-;",
                        sa2Id = PelnetiaSA2Id.OvelseDef_Grovpistol,
                        lid = ZalnetecLid.OvelseDef_Grovpistol,
                        inrxId = InrxId.OvelseDef_Grovpistol,
                        ttList = true,

                        stage1 = 1, stage2 = 2
                    });

                    #endregion

                    #region Grov pistol HURTIG 3 stagers

                    // Opens the six Hurtig entries. All sit under HovedOvelse_Hurtig with three
                    // sub-exercises, "10 Sek", "8 Sek" and "6 Sek", of 4 series each, giving 12
                    // series of 5 shots in stages 1, 2 and 3. Both omsknavn fields name "6 Sek".
                    // The six differ only in names, fsuid, mlCat, sort, the id constants and the
                    // klassea, klasseb and klassec triple, which is 575, 540 and 500 here and for
                    // Hurtig Grov.
                    ctx.OvelseDef.Add(new OvelseDef()
                    {
                        navn = "Hurtig Fin",
                        kortNavn = "Fin",
                        skuddpserie = 5,
                        delovelsenavn1 = "10 Sek",
                        serierpdelovelse1 = 4,
                        delovelsenavn2 = "8 Sek",
                        serierpdelovelse2 = 4,
                        delovelsenavn3 = "6 Sek",
                        serierpdelovelse3 = 4,
                        HovedOvelseId = ctx.HovedOvelse.First(p => p.lid == ZalnetecLid.HovedOvelse_Hurtig).Id,
                        omsknavn1 = "6 Sek",
                        serierpomsk1 = 1,
                        omsknavn2 = "6 Sek",
                        serierpomsk2 = 1,
                        seriePerRang = 2,
                        klasseforing = true,
                        klassea = 575,
                        klasseb = 540,
                        klassec = 500,
                        beskyttet = true,
                        fsuid = "hf",
                        nifId = NifId.OvelseDef_HurtigFin,
                        mlCat = "F",
                        sort = nrOfStartLagSt5,
                        maxPerSerie = 50,
                        maxTotalt = nrOfDeltakere,
                        mlTarget = "ISSF25RF;ISSF25RF;ISSF25RF;ISSF25RF;ISSF25RF;ISSF25RF;",
                        liveTrackVal = 4095,
                        liveDigits = "56789oOxX-;",
                        sa2Id = PelnetiaSA2Id.OvelseDef_HurtigFin,
                        lid = ZalnetecLid.OvelseDef_HurtigFin,
                        inrxId = InrxId.OvelseDef_HurtigFin,
                        ttList = true,

                        stage1 = 1, stage2 = 2, stage3 = 3
                    });

                    // Copies every scoring value of Hurtig Fin, including klassea 575, klasseb 540
                    // and klassec 500. It differs only in its names, fsuid "hg", mlCat "G", sort
                    // 20 and the HurtigGrov constants. kortNavn "Grov" and mlCat "G" are also used
                    // by Felt Grov, Grovpistol, NAIS Grov and T96 Grov, so neither string is
                    // unique across the table; the id constants differ for each.
                    ctx.OvelseDef.Add(new OvelseDef()
                    {
                        navn = "Hurtig Grov",
                        kortNavn = "Grov",
                        skuddpserie = 5,
                        delovelsenavn1 = "10 Sek",
                        serierpdelovelse1 = 4,
                        delovelsenavn2 = "8 Sek",
                        serierpdelovelse2 = 4,
                        delovelsenavn3 = "6 Sek",
                        serierpdelovelse3 = 4,
                        HovedOvelseId = ctx.HovedOvelse.First(p => p.lid == ZalnetecLid.HovedOvelse_Hurtig).Id,
                        omsknavn1 = "6 Sek",
                        serierpomsk1 = 1,
                        omsknavn2 = "6 Sek",
                        serierpomsk2 = 1,
                        seriePerRang = 2,
                        klasseforing = true,
                        klassea = 575,
                        klasseb = 540,
                        klassec = 500,
                        beskyttet = true,
                        fsuid = "hg",
                        nifId = NifId.OvelseDef_HurtigGrov,
                        mlCat = "G",
                        sort = 20,
                        maxPerSerie = 50,
                        maxTotalt = nrOfDeltakere,
                        mlTarget = "ISSF25RF;ISSF25RF;ISSF25RF;ISSF25RF;ISSF25RF;ISSF25RF;",
                        liveTrackVal = 4095,
                        liveDigits = "56789oOxX-;",
                        sa2Id = PelnetiaSA2Id.OvelseDef_HurtigGrov,
                        lid = ZalnetecLid.OvelseDef_HurtigGrov,
                        inrxId = InrxId.OvelseDef_HurtigGrov,
                        ttList = true,

                        stage1 = 1, stage2 = 2, stage3 = 3
                    });

                    // Lower klassea, klasseb and klassec triple than Fin and Grov, 555, 520 and
                    // 475, which Hurtig Sp Revolver below also uses. mlCat "M" and sort 30 follow
                    // the same variant order as the Felt group: Fin, Grov, Militær, Revolver, then
                    // the Sp entries.
                    ctx.OvelseDef.Add(new OvelseDef()
                    {
                        navn = "Hurtig Militær",
                        kortNavn = "Mil",
                        skuddpserie = 5,
                        delovelsenavn1 = "10 Sek",
                        serierpdelovelse1 = 4,
                        delovelsenavn2 = "8 Sek",
                        serierpdelovelse2 = 4,
                        delovelsenavn3 = "6 Sek",
                        serierpdelovelse3 = 4,
                        HovedOvelseId = ctx.HovedOvelse.First(p => p.lid == ZalnetecLid.HovedOvelse_Hurtig).Id,
                        omsknavn1 = "6 Sek",
                        serierpomsk1 = 1,
                        omsknavn2 = "6 Sek",
                        serierpomsk2 = 1,
                        seriePerRang = 2,
                        klasseforing = true,
                        klassea = 555,
                        klasseb = 520,
                        klassec = 475,
                        beskyttet = true,
                        fsuid = "hm",
                        nifId = NifId.OvelseDef_HurtigMil,
                        mlCat = "M",
                        sort = 30,
                        maxPerSerie = 50,
                        maxTotalt = nrOfDeltakere,
                        mlTarget = "ISSF25RF;ISSF25RF;ISSF25RF;ISSF25RF;ISSF25RF;ISSF25RF;",
                        liveTrackVal = 4095,
                        liveDigits = "56789oOxX-;",
                        sa2Id = PelnetiaSA2Id.OvelseDef_HurtigMil,
                        lid = ZalnetecLid.OvelseDef_HurtigMil,
                        inrxId = InrxId.OvelseDef_HurtigMil,
                        ttList = true,

                        stage1 = 1, stage2 = 2, stage3 = 3
                    });

                    // Uses klassea 565, klasseb 530 and klassec 485, the same triple as Hurtig Sp
                    // Pistol below, with mlCat "R", fsuid "hr" and sort 40. Unlike the Felt group,
                    // every Hurtig entry keeps skuddpserie at 5 and liveDigits at "56789oOxX-;",
                    // so there is no five-versus-six-shot split inside this group.
                    ctx.OvelseDef.Add(new OvelseDef()
                    {
                        navn = "Hurtig Revolver",
                        kortNavn = "Rev",
                        skuddpserie = 5,
                        delovelsenavn1 = "10 Sek",
                        serierpdelovelse1 = 4,
                        delovelsenavn2 = "8 Sek",
                        serierpdelovelse2 = 4,
                        delovelsenavn3 = "6 Sek",
                        serierpdelovelse3 = 4,
                        HovedOvelseId = ctx.HovedOvelse.First(p => p.lid == ZalnetecLid.HovedOvelse_Hurtig).Id,
                        omsknavn1 = "6 Sek",
                        serierpomsk1 = 1,
                        omsknavn2 = "6 Sek",
                        serierpomsk2 = 1,
                        seriePerRang = 2,
                        klasseforing = true,
                        klassea = 565,
                        klasseb = 530,
                        klassec = 485,
                        beskyttet = true,
                        fsuid = "hr",
                        nifId = NifId.OvelseDef_HurtigRev,
                        mlCat = "R",
                        sort = 40,
                        maxPerSerie = 50,
                        maxTotalt = nrOfDeltakere,
                        mlTarget = "ISSF25RF;ISSF25RF;ISSF25RF;ISSF25RF;ISSF25RF;ISSF25RF;",
                        liveTrackVal = 4095,
                        liveDigits = "56789oOxX-;",
                        sa2Id = PelnetiaSA2Id.OvelseDef_HurtigRev,
                        lid = ZalnetecLid.OvelseDef_HurtigRev,
                        inrxId = InrxId.OvelseDef_HurtigRev,
                        ttList = true,

                        stage1 = 1, stage2 = 2, stage3 = 3
                    });

                    // Sp-pistol variant with mlCat "SP", fsuid "hsp" and sort 50, sharing the 565,
                    // 530, 485 triple of Hurtig Revolver. The Felt Sp entries leave klasseforing
                    // unset and take maxPerSerie from nrOfStartLagSt5. This entry instead sets
                    // klasseforing true and uses the literal maxPerSerie 50, like the rest of its
                    // group.
                    ctx.OvelseDef.Add(new OvelseDef()
                    {
                        navn = "Hurtig Sp Pistol",
                        kortNavn = "Sp.Pist", //senere sp.rev=Sp.Rev
                        skuddpserie = 5,
                        delovelsenavn1 = "10 Sek",
                        serierpdelovelse1 = 4,
                        delovelsenavn2 = "8 Sek",
                        serierpdelovelse2 = 4,
                        delovelsenavn3 = "6 Sek",
                        serierpdelovelse3 = 4,
                        HovedOvelseId = ctx.HovedOvelse.First(p => p.lid == ZalnetecLid.HovedOvelse_Hurtig).Id,
                        omsknavn1 = "6 Sek",
                        serierpomsk1 = 1,
                        omsknavn2 = "6 Sek",
                        serierpomsk2 = 1,
                        seriePerRang = 2,
                        klasseforing = true,
                        klassea = 565,
                        klasseb = 530,
                        klassec = 485,
                        beskyttet = true,
                        fsuid = "hsp",
                        nifId = NifId.OvelseDef_HurtigSpPist,
                        mlCat = "SP",
                        sort = 50,
                        maxPerSerie = 50,
                        maxTotalt = nrOfDeltakere,
                        mlTarget = "ISSF25RF;ISSF25RF;ISSF25RF;ISSF25RF;ISSF25RF;ISSF25RF;",
                        liveTrackVal = 4095,
                        liveDigits = "56789oOxX-;",
                        sa2Id = PelnetiaSA2Id.OvelseDef_HurtigSpPist,
                        lid = ZalnetecLid.OvelseDef_HurtigSpPist,
                        inrxId = InrxId.OvelseDef_HurtigSpPist,
                        ttList = true,

                        stage1 = 1, stage2 = 2, stage3 = 3
                    });

                    // Last Hurtig entry, with mlCat "SR", fsuid "hsr", sort 60 and the 555, 520,
                    // 475 triple shared with Hurtig Militær. Its kortNavn "Sp.Rev" is the same
                    // string as that of Felt Sp-Revolver and T96 Sp-Revolver, so the short name
                    // alone does not identify the group.
                    ctx.OvelseDef.Add(new OvelseDef()
                    {
                        navn = "Hurtig Sp Revolver",
                        kortNavn = "Sp.Rev",
                        skuddpserie = 5,
                        delovelsenavn1 = "10 Sek",
                        serierpdelovelse1 = 4,
                        delovelsenavn2 = "8 Sek",
                        serierpdelovelse2 = 4,
                        delovelsenavn3 = "6 Sek",
                        serierpdelovelse3 = 4,
                        HovedOvelseId = ctx.HovedOvelse.First(p => p.lid == ZalnetecLid.HovedOvelse_Hurtig).Id,
                        omsknavn1 = "6 Sek",
                        serierpomsk1 = 1,
                        omsknavn2 = "6 Sek",
                        serierpomsk2 = 1,
                        seriePerRang = 2,
                        klasseforing = true,
                        klassea = 555,
                        klasseb = 520,
                        klassec = 475,
                        beskyttet = true,
                        fsuid = "hsr",
                        nifId = NifId.OvelseDef_HurtigSpRev,
                        mlCat = "SR",
                        sort = 60,
                        maxPerSerie = 50,
                        maxTotalt = nrOfDeltakere,
                        mlTarget = "ISSF25RF;ISSF25RF;ISSF25RF;ISSF25RF;ISSF25RF;ISSF25RF;",
                        liveTrackVal = 4095,
                        liveDigits = "56789oOxX-;",
                        sa2Id = PelnetiaSA2Id.OvelseDef_HurtigSpRev,
                        lid = ZalnetecLid.OvelseDef_HurtigSpRev,
                        inrxId = InrxId.OvelseDef_HurtigSpRev,
                        ttList = true,

                        stage1 = 1, stage2 = 2, stage3 = 3
                    });

                    #endregion

                    #region NAIS (Hurtig 2 Stagers) 2015

                    // Four sub-exercises with 2, 2, 1 and 1 series ("150 Sek", "Duell", "20 Sek",
                    // "10 Sek") give 6 series of 5 shots, and maxTotalt 300 is 6 × the maxPerSerie
                    // of 50. Each sub-exercise is its own stage, 1 to 4. No omsknavn, serierpomsk
                    // or klasseforing values are set. liveTrackVal is 63, the value used by the
                    // other six-series entries, rather than the 4095 of the twelve-series groups.
                    ctx.OvelseDef.Add(new OvelseDef()
                    {
                        navn = "NAIS Fin",
                        kortNavn = "Fin",
                        skuddpserie = 5,
                        delovelsenavn1 = "150 Sek",
                        serierpdelovelse1 = 2,
                        delovelsenavn2 = "Duell",
                        serierpdelovelse2 = 2,
                        delovelsenavn3 = "20 Sek",
                        serierpdelovelse3 = 1,
                        delovelsenavn4 = "10 Sek",
                        serierpdelovelse4 = 1,
                        HovedOvelseId = ctx.HovedOvelse.First(p => p.lid == ZalnetecLid.HovedOvelse_Nais).Id,
                        seriePerRang = 1,
                        beskyttet = true,
                        fsuid = "nf",
                        nifId = NifId.OvelseDef_NaisFin,
                        mlCat = "F",
                        sort = nrOfStartLagSt5,
                        maxPerSerie = 50,
                        maxTotalt = 300,
                        mlTarget = "ISSF25RF;ISSF25RF;ISSF25RF;ISSF25RF;ISSF25RF;ISSF25RF;",
                        liveTrackVal = 63,
                        liveDigits = "56789oOxX-;",
                        sa2Id = PelnetiaSA2Id.OvelseDef_NaisFin,
                        lid = ZalnetecLid.OvelseDef_NaisFin,
                        inrxId = InrxId.OvelseDef_NaisFin,
                        ttList = true,

                        stage1 = 1, stage2 = 2, stage3 = 3, stage4 = 4
                    });

                    // Same structure as NAIS Fin, with mlCat "G", fsuid "ng", sort 20 and the
                    // NaisGrov constants. Each of the two entries carries its own copy of the
                    // delovelsenavn, serierpdelovelse and stage values, so a change to the NAIS
                    // series layout has to be made in both.
                    ctx.OvelseDef.Add(new OvelseDef()
                    {
                        navn = "NAIS Grov",
                        kortNavn = "Grov",
                        skuddpserie = 5,
                        delovelsenavn1 = "150 Sek",
                        serierpdelovelse1 = 2,
                        delovelsenavn2 = "Duell",
                        serierpdelovelse2 = 2,
                        delovelsenavn3 = "20 Sek",
                        serierpdelovelse3 = 1,
                        delovelsenavn4 = "10 Sek",
                        serierpdelovelse4 = 1,
                        HovedOvelseId = ctx.HovedOvelse.First(p => p.lid == ZalnetecLid.HovedOvelse_Nais).Id,
                        seriePerRang = 1,
                        beskyttet = true,
                        fsuid = "ng",
                        nifId = NifId.OvelseDef_NaisGrov,
                        mlCat = "G",
                        sort = 20,
                        maxPerSerie = 50,
                        maxTotalt = 300,
                        mlTarget = "ISSF25RF;ISSF25RF;ISSF25RF;ISSF25RF;ISSF25RF;ISSF25RF;",
                        liveTrackVal = 63,
                        liveDigits = "56789oOxX-;",
                        sa2Id = PelnetiaSA2Id.OvelseDef_NaisGrov,
                        lid = ZalnetecLid.OvelseDef_NaisGrov,
                        inrxId = InrxId.OvelseDef_NaisGrov,
                        ttList = true,

                        stage1 = 1, stage2 = 2, stage3 = 3, stage4 = 4
                    });

                    // nifId is set to 0 directly, not to an NifId member, while sa2Id, lid and
                    // inrxId are still filled in.
                    ctx.OvelseDef.Add(new OvelseDef()
                    {
                        navn = prog8l,
                        kortNavn = "Luft",
                        skuddpserie = nrOfStartLagSt5,
                        serierpdelovelse1 = 3,
                        HovedOvelseId = ctx.HovedOvelse.First(p => p.lid == ZalnetecLid.HovedOvelse_Nais_L).Id,
                        seriePerRang = 1,
                        beskyttet = true,
                        fsuid = "nl",
                        nifId = 0, //NB: Denne finnes ikke lenger
                        mlCat = "L",
                        sort = nrOfStartLagSt5,
                        maxPerSerie = 100,
                        maxTotalt = 300,
                        mlTarget = "ISSF10P;ISSF10P;ISSF10P;",
                        liveTrackVal = 7,
                        liveDigits = "123456789oOxX-;",
                        sa2Id = PelnetiaSA2Id.OvelseDef_NaisLuft,
                        lid = ZalnetecLid.OvelseDef_NaisLuft,
                        inrxId = InrxId.OvelseDef_NaisLuft,
                        ttList = true

                    });

                    #endregion

                    #region T96 pistol 8 stagers

                    // Eight sub-exercises of 2 series each give 16 series of 6 shots. The
                    // delovelsenavn strings name three distances: 11m for sub-exercises 1 to 3,
                    // 15m for 4 to 6 and 25m for 7 and 8. stage1 to stage8 follow the same split
                    // as 1,1,1,2,2,2,3,3. maxPerSerie 17 times 16 series gives the maxTotalt of
                    // 272. The T96 entries are the only ones that set ssp and liveDigits2, and
                    // they give fsuid an empty string rather than leaving it unset.
                    ctx.OvelseDef.Add(new OvelseDef()
                    {
                        navn = "T96 Fin",
                        kortNavn = "Fin",
                        skuddpserie = 6,
                        //NB: Disse returneres som en liste: new [] { "15 Para", "15 Para", "15 Para", "15 Para", "15 Para", "15 Para" }; i programmet!
                        delovelsenavn1 = "150 Sek 11m",
                        serierpdelovelse1 = 2,
                        delovelsenavn2 = "20 Sek 11m",
                        serierpdelovelse2 = 2,
                        delovelsenavn3 = "10 Sek 11m",
                        serierpdelovelse3 = 2,
                        delovelsenavn4 = "150 Sek 15m",
                        serierpdelovelse4 = 2,
                        delovelsenavn5 = "20 Sek 15m",
                        serierpdelovelse5 = 2,
                        delovelsenavn6 = "10 Sek 15m",
                        serierpdelovelse6 = 2,
                        delovelsenavn7 = "150 Sek 25m",
                        serierpdelovelse7 = 2,
                        delovelsenavn8 = "20 Sek 25m",
                        serierpdelovelse8 = 2,
                        HovedOvelseId = ctx.HovedOvelse.First(p => p.lid == ZalnetecLid.HovedOvelse_T96).Id,
                        omsknavn1 = "",
                        serierpomsk1 = 1,
                        seriePerRang = 1,
                        omsknavn2 = "",
                        serierpomsk2 = 1,
                        beskyttet = true,
                        fsuid = "",
                        nifId = NifId.OvelseDef_T96Fin,
                        mlCat = "F",
                        sort = nrOfStartLagSt5,
                        maxPerSerie = 17,
                        maxTotalt = 272,
                        ssp = true,
                        liveTrackVal = 65535,
                        liveDigits = "0123456;",
                        liveDigits2 = "012345;",
                        sa2Id = PelnetiaSA2Id.OvelseDef_T96Fin,
                        lid = ZalnetecLid.OvelseDef_T96Fin,
                        inrxId = InrxId.OvelseDef_T96Fin,
                        ttList = true,
                        stage1 = 1, stage2 = 1, stage3 = 1, stage4 = 2, stage5 = 2, stage6 = 2, stage7 = 3, stage8 = 3
                    });

                    // Identical to T96 Fin in layout and scoring limits, including the two digit
                    // strings "0123456;" and "012345;", with mlCat "G", sort 20 and the T96Grov
                    // constants. The stage values are assigned by position, stage1 to stage8, so
                    // reordering the delovelsenavn strings alone leaves each stage attached to its
                    // old position.
                    ctx.OvelseDef.Add(new OvelseDef()
                    {
                        navn = "T96 Grov",
                        kortNavn = "Grov",
                        skuddpserie = 6,
                        delovelsenavn1 = "150 Sek 11m",
                        serierpdelovelse1 = 2,
                        delovelsenavn2 = "20 Sek 11m",
                        serierpdelovelse2 = 2,
                        delovelsenavn3 = "10 Sek 11m",
                        serierpdelovelse3 = 2,
                        delovelsenavn4 = "150 Sek 15m",
                        serierpdelovelse4 = 2,
                        delovelsenavn5 = "20 Sek 15m",
                        serierpdelovelse5 = 2,
                        delovelsenavn6 = "10 Sek 15m",
                        serierpdelovelse6 = 2,
                        delovelsenavn7 = "150 Sek 25m",
                        serierpdelovelse7 = 2,
                        delovelsenavn8 = "20 Sek 25m",
                        serierpdelovelse8 = 2,
                        HovedOvelseId = ctx.HovedOvelse.First(p => p.lid == ZalnetecLid.HovedOvelse_T96).Id,
                        omsknavn1 = "",
                        serierpomsk1 = 1,
                        seriePerRang = 1,
                        omsknavn2 = "",
                        serierpomsk2 = 1,
                        beskyttet = true,
                        fsuid = "",
                        nifId = NifId.OvelseDef_T96Grov,
                        mlCat = "G",
                        sort = 20,
                        maxPerSerie = 17,
                        maxTotalt = 272,
                        ssp = true,
                        liveTrackVal = 65535,
                        liveDigits = "0123456;",
                        liveDigits2 = "012345;",
                        sa2Id = PelnetiaSA2Id.OvelseDef_T96Grov,
                        lid = ZalnetecLid.OvelseDef_T96Grov,
                        inrxId = InrxId.OvelseDef_T96Grov,
                        ttList = true,
                        stage1 = 1, stage2 = 1, stage3 = 1, stage4 = 2, stage5 = 2, stage6 = 2, stage7 = 3, stage8 = 3
                    });

                    // Six-shot T96 entry with mlCat "M", sort 30 and the T96Mil constants;
                    // maxPerSerie 17 and maxTotalt 272 match Fin and Grov. Unlike the Felt and
                    // Hurtig groups, the T96 entries set no klasseforing or klassea, klasseb and
                    // klassec values, so none of the eight carries class values here.
                    ctx.OvelseDef.Add(new OvelseDef()
                    {
                        navn = "T96 Militær",
                        kortNavn = "Mil",
                        skuddpserie = 6,
                        delovelsenavn1 = "150 Sek 11m",
                        serierpdelovelse1 = 2,
                        delovelsenavn2 = "20 Sek 11m",
                        serierpdelovelse2 = 2,
                        delovelsenavn3 = "10 Sek 11m",
                        serierpdelovelse3 = 2,
                        delovelsenavn4 = "150 Sek 15m",
                        serierpdelovelse4 = 2,
                        delovelsenavn5 = "20 Sek 15m",
                        serierpdelovelse5 = 2,
                        delovelsenavn6 = "10 Sek 15m",
                        serierpdelovelse6 = 2,
                        delovelsenavn7 = "150 Sek 25m",
                        serierpdelovelse7 = 2,
                        delovelsenavn8 = "20 Sek 25m",
                        serierpdelovelse8 = 2,
                        HovedOvelseId = ctx.HovedOvelse.First(p => p.lid == ZalnetecLid.HovedOvelse_T96).Id,
                        omsknavn1 = "",
                        serierpomsk1 = 1,
                        seriePerRang = 1,
                        omsknavn2 = "",
                        serierpomsk2 = 1,
                        beskyttet = true,
                        fsuid = "",
                        nifId = NifId.OvelseDef_T96Mil,
                        mlCat = "M",
                        sort = 30,
                        maxPerSerie = 17,
                        maxTotalt = 272,
                        ssp = true,
                        liveTrackVal = 65535,
                        liveDigits = "0123456;",
                        liveDigits2 = "012345;",
                        sa2Id = PelnetiaSA2Id.OvelseDef_T96Mil,
                        lid = ZalnetecLid.OvelseDef_T96Mil,
                        inrxId = InrxId.OvelseDef_T96Mil,
                        ttList = true,
                        stage1 = 1, stage2 = 1, stage3 = 1, stage4 = 2, stage5 = 2, stage6 = 2, stage7 = 3, stage8 = 3
                    });

                    // Last six-shot T96 entry, with mlCat "R" and sort 40. It keeps liveDigits
                    // "0123456;" while liveDigits2 is "012345;", so the two strings differ in the
                    // six-shot T96 entries. In the five-shot entries that follow, both are
                    // "012345;".
                    ctx.OvelseDef.Add(new OvelseDef()
                    {
                        navn = "T96 Revolver",
                        kortNavn = "Rev",
                        skuddpserie = 6,
                        delovelsenavn1 = "150 Sek 11m",
                        serierpdelovelse1 = 2,
                        delovelsenavn2 = "20 Sek 11m",
                        serierpdelovelse2 = 2,
                        delovelsenavn3 = "10 Sek 11m",
                        serierpdelovelse3 = 2,
                        delovelsenavn4 = "150 Sek 15m",
                        serierpdelovelse4 = 2,
                        delovelsenavn5 = "20 Sek 15m",
                        serierpdelovelse5 = 2,
                        delovelsenavn6 = "10 Sek 15m",
                        serierpdelovelse6 = 2,
                        delovelsenavn7 = "150 Sek 25m",
                        serierpdelovelse7 = 2,
                        delovelsenavn8 = "20 Sek 25m",
                        serierpdelovelse8 = 2,
                        HovedOvelseId = ctx.HovedOvelse.First(p => p.lid == ZalnetecLid.HovedOvelse_T96).Id,
                        omsknavn1 = "",
                        serierpomsk1 = 1,
                        seriePerRang = 1,
                        omsknavn2 = "",
                        serierpomsk2 = 1,
                        beskyttet = true,
                        fsuid = "",
                        nifId = NifId.OvelseDef_T96Rev,
                        mlCat = "R",
                        sort = 40,
                        maxPerSerie = 17,
                        maxTotalt = 272,
                        ssp = true,
                        liveTrackVal = 65535,
                        liveDigits = "0123456;",
                        liveDigits2 = "012345;",
                        sa2Id = PelnetiaSA2Id.OvelseDef_T96Rev,
                        lid = ZalnetecLid.OvelseDef_T96Rev,
                        inrxId = InrxId.OvelseDef_T96Rev,
                        ttList = true,
                        stage1 = 1, stage2 = 1, stage3 = 1, stage4 = 2, stage5 = 2, stage6 = 2, stage7 = 3, stage8 = 3
                    });

                    // First five-shot T96 entry: skuddpserie 5, both digit strings "012345;" and
                    // maxTotalt 240. maxPerSerie is taken from nrOfStartLagSt1 instead of the
                    // literal 17 used by the six-shot entries. The 16 series, the delovelsenavn
                    // strings and the stage map are unchanged from the six-shot entries.
                    ctx.OvelseDef.Add(new OvelseDef()
                    {
                        navn = "T96 Sp-Pistol",
                        kortNavn = "Sp.Pist", // senere sp.rev=Sp.Rev
                        skuddpserie = 5,
                        delovelsenavn1 = "150 Sek 11m",
                        serierpdelovelse1 = 2,
                        delovelsenavn2 = "20 Sek 11m",
                        serierpdelovelse2 = 2,
                        delovelsenavn3 = "10 Sek 11m",
                        serierpdelovelse3 = 2,
                        delovelsenavn4 = "150 Sek 15m",
                        serierpdelovelse4 = 2,
                        delovelsenavn5 = "20 Sek 15m",
                        serierpdelovelse5 = 2,
                        delovelsenavn6 = "10 Sek 15m",
                        serierpdelovelse6 = 2,
                        delovelsenavn7 = "150 Sek 25m",
                        serierpdelovelse7 = 2,
                        delovelsenavn8 = "20 Sek 25m",
                        serierpdelovelse8 = 2,
                        HovedOvelseId = ctx.HovedOvelse.First(p => p.lid == ZalnetecLid.HovedOvelse_T96).Id,
                        omsknavn1 = "",
                        serierpomsk1 = 1,
                        seriePerRang = 1,
                        omsknavn2 = "",
                        serierpomsk2 = 1,
                        beskyttet = true,
                        fsuid = "",
                        nifId = NifId.OvelseDef_T96SpPist,
                        mlCat = "SP",
                        sort = 50,
                        maxPerSerie = nrOfStartLagSt1,
                        maxTotalt = 240,
                        ssp = true,
                        liveTrackVal = 65535,
                        liveDigits = "012345;",
                        liveDigits2 = "012345;",
                        sa2Id = PelnetiaSA2Id.OvelseDef_T96SpPist,
                        lid = ZalnetecLid.OvelseDef_T96SpPist,
                        inrxId = InrxId.OvelseDef_T96SpPist,
                        ttList = true,
                        stage1 = 1, stage2 = 1, stage3 = 1, stage4 = 2, stage5 = 2, stage6 = 2, stage7 = 3, stage8 = 3
                    });

                    // Copy of T96 Sp-Pistol with mlCat "SR", sort 60 and the T96SpRev constants.
                    // The same five-shot limits apply, maxPerSerie from nrOfStartLagSt1 and
                    // maxTotalt 240, so a change to those limits has to be repeated in all four
                    // five-shot T96 entries.
                    ctx.OvelseDef.Add(new OvelseDef()
                    {
                        navn = "T96 Sp-Revolver",
                        kortNavn = "Sp.Rev",
                        skuddpserie = 5,
                        delovelsenavn1 = "150 Sek 11m",
                        serierpdelovelse1 = 2,
                        delovelsenavn2 = "20 Sek 11m",
                        serierpdelovelse2 = 2,
                        delovelsenavn3 = "10 Sek 11m",
                        serierpdelovelse3 = 2,
                        delovelsenavn4 = "150 Sek 15m",
                        serierpdelovelse4 = 2,
                        delovelsenavn5 = "20 Sek 15m",
                        serierpdelovelse5 = 2,
                        delovelsenavn6 = "10 Sek 15m",
                        serierpdelovelse6 = 2,
                        delovelsenavn7 = "150 Sek 25m",
                        serierpdelovelse7 = 2,
                        delovelsenavn8 = "20 Sek 25m",
                        serierpdelovelse8 = 2,
                        HovedOvelseId = ctx.HovedOvelse.First(p => p.lid == ZalnetecLid.HovedOvelse_T96).Id,
                        omsknavn1 = "",
                        serierpomsk1 = 1,
                        seriePerRang = 1,
                        omsknavn2 = "",
                        serierpomsk2 = 1,
                        beskyttet = true,
                        fsuid = "",
                        nifId = NifId.OvelseDef_T96SpRev,
                        mlCat = "SR",
                        sort = 60,
                        maxPerSerie = nrOfStartLagSt1,
                        maxTotalt = 240,
                        ssp = true,
                        liveTrackVal = 65535,
                        liveDigits = "012345;",
                        liveDigits2 = "012345;",
                        sa2Id = PelnetiaSA2Id.OvelseDef_T96SpRev,
                        lid = ZalnetecLid.OvelseDef_T96SpRev,
                        inrxId = InrxId.OvelseDef_T96SpRev,
                        ttList = true,
                        stage1 = 1, stage2 = 1, stage3 = 1, stage4 = 2, stage5 = 2, stage6 = 2, stage7 = 3, stage8 = 3
                    });

                    // Five-shot T96 entry with mlCat "M1", sort 70 and the T96Mag1 constants. Its
                    // kortNavn "Mag.1" and mlCat "M1" are the same strings as on Felt Magnum-1;
                    // the two differ in their parent HovedOvelse and their id constants.
                    ctx.OvelseDef.Add(new OvelseDef()
                    {
                        navn = "T96 Magnum-1",
                        kortNavn = "Mag.1",
                        skuddpserie = 5,
                        delovelsenavn1 = "150 Sek 11m",
                        serierpdelovelse1 = 2,
                        delovelsenavn2 = "20 Sek 11m",
                        serierpdelovelse2 = 2,
                        delovelsenavn3 = "10 Sek 11m",
                        serierpdelovelse3 = 2,
                        delovelsenavn4 = "150 Sek 15m",
                        serierpdelovelse4 = 2,
                        delovelsenavn5 = "20 Sek 15m",
                        serierpdelovelse5 = 2,
                        delovelsenavn6 = "10 Sek 15m",
                        serierpdelovelse6 = 2,
                        delovelsenavn7 = "150 Sek 25m",
                        serierpdelovelse7 = 2,
                        delovelsenavn8 = "20 Sek 25m",
                        serierpdelovelse8 = 2,
                        HovedOvelseId = ctx.HovedOvelse.First(p => p.lid == ZalnetecLid.HovedOvelse_T96).Id,
                        omsknavn1 = "",
                        serierpomsk1 = 1,
                        seriePerRang = 1,
                        omsknavn2 = "",
                        serierpomsk2 = 1,
                        beskyttet = true,
                        fsuid = "",
                        nifId = NifId.OvelseDef_T96Mag1,
                        mlCat = "M1",
                        sort = 70,
                        maxPerSerie = nrOfStartLagSt1,
                        maxTotalt = 240,
                        ssp = true,
                        liveTrackVal = 65535,
                        liveDigits = "012345;",
                        liveDigits2 = "012345;",
                        sa2Id = PelnetiaSA2Id.OvelseDef_T96Mag1,
                        lid = ZalnetecLid.OvelseDef_T96Mag1,
                        inrxId = InrxId.OvelseDef_T96Mag1,
                        ttList = true,
                        stage1 = 1, stage2 = 1, stage3 = 1, stage4 = 2, stage5 = 2, stage6 = 2, stage7 = 3, stage8 = 3
                    });

                    // Last T96 entry, sort 80, with the same values as Magnum-1 apart from its
                    // names, mlCat "M2" and the T96Mag2 constants. The T96 sort values run
                    // nrOfStartLagSt5, 20, 30 up to 80, the same sequence as the Felt group
                    // without its two red-dot entries.
                    ctx.OvelseDef.Add(new OvelseDef()
                    {
                        navn = "T96 Magnum-2",
                        kortNavn = "Mag.2",
                        skuddpserie = 5,
                        delovelsenavn1 = "150 Sek 11m",
                        serierpdelovelse1 = 2,
                        delovelsenavn2 = "20 Sek 11m",
                        serierpdelovelse2 = 2,
                        delovelsenavn3 = "10 Sek 11m",
                        serierpdelovelse3 = 2,
                        delovelsenavn4 = "150 Sek 15m",
                        serierpdelovelse4 = 2,
                        delovelsenavn5 = "20 Sek 15m",
                        serierpdelovelse5 = 2,
                        delovelsenavn6 = "10 Sek 15m",
                        serierpdelovelse6 = 2,
                        delovelsenavn7 = "150 Sek 25m",
                        serierpdelovelse7 = 2,
                        delovelsenavn8 = "20 Sek 25m",
                        serierpdelovelse8 = 2,
                        HovedOvelseId = ctx.HovedOvelse.First(p => p.lid == ZalnetecLid.HovedOvelse_T96).Id,
                        omsknavn1 = "",
                        serierpomsk1 = 1,
                        seriePerRang = 1,
                        omsknavn2 = "",
                        serierpomsk2 = 1,
                        beskyttet = true,
                        fsuid = "",
                        nifId = NifId.OvelseDef_T96Mag2,
                        mlCat = "M2",
                        sort = 80,
                        maxPerSerie = nrOfStartLagSt1,
                        maxTotalt = 240,
                        ssp = true,
                        liveTrackVal = 65535,
                        liveDigits = "012345;",
                        liveDigits2 = "012345;",
                        sa2Id = PelnetiaSA2Id.OvelseDef_T96Mag2,
                        lid = ZalnetecLid.OvelseDef_T96Mag2,
                        inrxId = InrxId.OvelseDef_T96Mag2,
                        ttList = true,
                        stage1 = 1, stage2 = 1, stage3 = 1, stage4 = 2, stage5 = 2, stage6 = 2, stage7 = 3, stage8 = 3
                    });

                    #endregion

                    #region 25m st3 Fin

                    // Single sub-exercise "150 Sek" of 6 series with 5 shots each, under
                    // HovedOvelse_St25m. With maxPerSerie 50, maxTotalt 300 is 6 × 50. Like the
                    // other ST entries, it sets no fsuid or nifId and has klasseforing false. It
                    // also uses seriePerRang 2, names "150 Sek" in both omsknavn fields, and lists
                    // three mlTarget codes.
                    ctx.OvelseDef.Add(new OvelseDef()
                    {
                        navn = "25m ST Fin",
                        kortNavn = "25ST.F", //sjekkes ikke om eksisterer i databasen
                        skuddpserie = 5,
                        delovelsenavn1 = "150 Sek",
                        serierpdelovelse1 = 6,
                        HovedOvelseId = ctx.HovedOvelse.First(p => p.lid == ZalnetecLid.HovedOvelse_St25m).Id,
                        omsknavn1 = "150 Sek",
                        serierpomsk1 = 1,
                        omsknavn2 = "150 Sek",
                        serierpomsk2 = 1,
                        seriePerRang = 2,
                        klasseforing = false,
                        beskyttet = true,
                        mlCat = "",
                        sort = nrOfStartLagSt5,
                        maxPerSerie = 50,
                        maxTotalt = 300,
                        mlTarget = "ISSF25PR;ISSF25PR;ISSF25PR;",
                        liveTrackVal = 63,
                        liveDigits = "123456789oOxX-;",
                        sa2Id = PelnetiaSA2Id.OvelseDef_St25mFin,
                        lid = ZalnetecLid.OvelseDef_St25mFin,
                        inrxId = InrxId.OvelseDef_St25mFin,
                        ttList = true
                    });

                    #endregion

                    // Writes all 41 tracked OvelseDef entities in one call; until here they exist
                    // only in the context. If the save throws, for example on a database
                    // constraint, the exception goes to the catch and the using block still
                    // disposes the context, so the tracked entities are dropped and not retried.
                    // On relational providers, EF Core wraps SaveChanges in a transaction by
                    // default, so a failure part-way leaves none of these rows saved.
                    ctx.SaveChanges();
                }
            }
            catch (Exception ex)
            {
                // Reports the failure as one string: the class and method prefix followed by
                // ex.ToString(), which carries the exception type, message, inner exceptions and
                // stack trace. The exception is not rethrown, so the caller continues even when no
                // OvelseDef rows were written.
                sendErrorMsg("SyraDor.DefDbConfig:insertOvelseDef: " + ex.ToString());
            }//try
        }//insertOvelseDef

        #endregion //Opprett standard øvelser
    }//class DefDbConfig
}//namespace
