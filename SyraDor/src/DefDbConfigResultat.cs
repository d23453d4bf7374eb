/*
 * Seeds the Resultat table with randomly generated results for four competitions, identified by
 * stevnenr "1610001" to "1610004", with one method per competition and each method using its own
 * Ctx. Each method first resolves the ids it needs: exercises, the competition with its club and
 * arrangement, the arrangement's start groups, and the classes. It then walks every start group
 * and every stand position, building one Resultat per slot. For each slot it draws participant ids
 * until it finds one with no stored result for that exercise, fills in club and championship
 * fields, and saves at once. Any exception is reported through sendErrorMsg, prefixed with the
 * method name.
 */
using System;
using System.Collections.Generic;
using SyneTro;
using WelveVio;
using System.Linq;
using Microsoft.EntityFrameworkCore;

namespace SyraDor
{
    public partial class DefDbConfig
    {
        /// <summary>
        /// Fills competition "1610001" with nrOfStartLagSt1 × nrOfStPlassSt1 results, for example 3
        /// groups × 10 positions = 30 rows. Exercise, class and championship class are drawn at
        /// random for each row.
        /// </summary>
        private void addResultatPamSt1()
        {
            try
            {
                // One Random and one SyraDor serve the whole run; SyraDor is used only for
                // participant lookups and championship checks.
                Random rnd = new Random();
                SyraDor syraDor = new SyraDor();

                // All lookups, duplicate checks and inserts share this one context, and it is
                // disposed when the method ends.
                using (Ctx ctx = new Ctx())
                {
                    // Alle ovelser
                    var ovelser = new List<int>();
                    // First() throws if an exercise name is absent, which aborts the method into
                    // the catch block before any row is written.
                    ovelser.Add((from i in ctx.OvelseDef where (i.navn == "7 - Hurtig Fin") select i.Id).First());
                    ovelser.Add((from i in ctx.OvelseDef where (i.navn == "7 - Hurtig Grov") select i.Id).First());
                    ovelser.Add((from i in ctx.OvelseDef where (i.navn == "7 - Hurtig Militær") select i.Id).First());
                    ovelser.Add((from i in ctx.OvelseDef where (i.navn == "7 - Hurtig Revolver") select i.Id).First());

                    // Stevne
                    int stevneId = (from i in ctx.Stevne where (i.stevnenr == "1610001") select i.Id).First();
                    // klubbId is the club of the competition, not of the participant. It is only
                    // passed to the championship checks below.
                    int klubbId = (from i in ctx.Stevne where (i.stevnenr == "1610001") select i.KlubbId).First();
                    int arrId = (from i in ctx.Stevne where (i.stevnenr == "1610001") select i.ArrangementId).First();

                    var startlag = new List<int>();
                    // Ids of the arrangement's start groups in the order the query returns them;
                    // loop index s picks from this list by position.
                    var startlagTmp = from i in ctx.StartLag where (i.ArrangementId == arrId) select i.Id;
                    startlag.AddRange(startlagTmp.ToList());

                    var klasser = new List<int>();
                    klasser.Add((from i in ctx.Klasse where (i.navn == "A") select i.Id).First());
                    klasser.Add((from i in ctx.Klasse where (i.navn == "B") select i.Id).First());
                    klasser.Add((from i in ctx.Klasse where (i.navn == "C") select i.Id).First());
                    klasser.Add((from i in ctx.Klasse where (i.navn == "D") select i.Id).First());

                    var mklasser = new List<int>();
                    // "Å" is added four times out of six entries, so rnd.Next(6) picks it with
                    // probability 4/6, and V50 and V60 each with 1/6.
                    int aMklasseId = (from i in ctx.Mklasse where (i.navn == "Å") select i.Id).First();
                    mklasser.Add(aMklasseId);
                    mklasser.Add(aMklasseId);
                    mklasser.Add(aMklasseId);
                    mklasser.Add(aMklasseId);
                    mklasser.Add((from i in ctx.Mklasse where (i.navn == "V50") select i.Id).First());
                    mklasser.Add((from i in ctx.Mklasse where (i.navn == "V60") select i.Id).First());
                    // Placeholder class id written into a championship class field when the
                    // participant does not qualify for that championship.
                    int noneMklasseId = (from i in ctx.Mklasse where (i.navn == Globals.KlasseNone) select i.Id).First();

                    int deltId = 0;
                    bool finnesIkke = false;
                    // Start groups are indexed from 0 while stand positions run from 1 to
                    // nrOfStPlassSt1 inclusive; k becomes the stored standplass.
                    for (int s = 0; s < nrOfStartLagSt1; s++)
                    {
                        for (int k = 1; k <= nrOfStPlassSt1; k++)
                        {
                            // Reset for every slot so the retry loop below runs again for each new
                            // Resultat.
                            finnesIkke = false;

                            Resultat resultat = new Resultat();
                            resultat.standplass = k;
                            resultat.StevneId = stevneId;
                            // Picks one of the four exercises with equal chance, and the duplicate
                            // check below is made against this choice.
                            resultat.OvelseDefId = ovelser[rnd.Next(ovelser.Count)];
                            // ElementAt throws if the arrangement has fewer than nrOfStartLagSt1
                            // start groups; rows saved before that point stay in the database.
                            resultat.startLagId = startlag.ElementAt(s);
                            resultat.KlasseId = klasser[rnd.Next(klasser.Count)];
                            resultat.MklasseId1 = mklasser[rnd.Next(mklasser.Count)];
                            // Both championship classes start equal and are replaced independently
                            // below when the matching flag is false.
                            resultat.MklasseId2 = resultat.MklasseId1;
                            resultat.godkjVpn = true;
                            resultat.betstartkont = true;

                            // Repeats until a drawn participant has no result for this exercise
                            // yet, so the pool must still hold at least one such participant.
                            while (!finnesIkke)
                            {
                                // The upper bound of Next is exclusive: with nrOfDeltakere = 100,
                                // ids 1 to 99 can be drawn.
                                deltId = rnd.Next(1, nrOfDeltakere);
                                // Any() runs against the database, where entities that are only
                                // added are not counted. The SaveChanges call below is what makes
                                // earlier rows block a participant from being picked twice for the
                                // same exercise.
                                if (!ctx.Resultat.Any(p => p.DeltakerId == deltId && p.OvelseDefId == resultat.OvelseDefId))
                                {
                                    finnesIkke = true;
                                    resultat.DeltakerId = deltId;
                                    // The stored club comes from the participant record, unlike
                                    // klubbId, which belongs to the competition.
                                    resultat.KlubbId = syraDor.getDeltakerById(deltId).KlubbId;
                                    resultat.mestKm = syraDor.checkDeltakerMestKm(deltId, klubbId);
                                    resultat.mestDm = syraDor.checkDeltakerMestDm(deltId, klubbId);
                                    resultat.mestNm = false;
                                    resultat.statinit = false;
                                    // Example: if mestKm is false and mestDm is true, MklasseId1
                                    // becomes the placeholder id and MklasseId2 keeps the randomly
                                    // drawn class.
                                    if (!resultat.mestKm)
                                        resultat.MklasseId1 = noneMklasseId;
                                    if (!resultat.mestDm)
                                        resultat.MklasseId2 = noneMklasseId;
                                    ctx.Resultat.Add(resultat);
                                    // Saving after every insert commits each row on its own, so an
                                    // exception later leaves the rows already saved in place.
                                    ctx.SaveChanges();
                                }
                            }
                        }
                    }
                }
            }
            catch (Exception e)
            {
                // Exceptions are reported and swallowed, so the caller continues as if the method
                // had finished.
                sendErrorMsg("SyraDor.DefDbConfig:addResultatPamSt1: " + e.ToString());
            }
        }


        /// <summary>
        /// Fills competition "1610002" with a single exercise and no performance class, weighting
        /// the championship classes toward one entry. Every row is marked only for the national
        /// championship.
        /// </summary>
        private void addResultatPamSt2()
        {
            try
            {
                Random rnd = new Random();
                SyraDor syraDor = new SyraDor();

                using (Ctx ctx = new Ctx())
                {
                    var ovelser = new List<int>();
                    // Lookups here match on nifId constants rather than on display names.
                    ovelser.Add((from i in ctx.OvelseDef where (i.nifId == NifId.OvelseDef_FeltFin) select i.Id).First());

                    // Stevne
                    int stevneId = (from i in ctx.Stevne where (i.stevnenr == "1610002") select i.Id).First();
                    int klubbId = (from i in ctx.Stevne where (i.stevnenr == "1610002") select i.KlubbId).First();
                    int arrId = (from i in ctx.Stevne where (i.stevnenr == "1610002") select i.ArrangementId).First();

                    var startlag = new List<int>();
                    var startlagTmp = from i in ctx.StartLag where (i.ArrangementId == arrId) select i.Id;
                    startlag.AddRange(startlagTmp.ToList());

                    // Every row gets the placeholder class, so there is no random class draw in
                    // this method.
                    int klasse = (from i in ctx.Klasse where (i.navn == Globals.KlasseNone) select i.Id).First();

                    var mklasser = new List<int>();
                    int mMklasseId_M = (from i in ctx.Mklasse where (i.nifId == NifId.Mklasse_M) select i.Id).First();
                    int mMklasseId_K = (from i in ctx.Mklasse where (i.nifId == NifId.Mklasse_K) select i.Id).First();
                    int mMklasseId_V55 = (from i in ctx.Mklasse where (i.nifId == NifId.Mklasse_V55) select i.Id).First();
                    int mMklasseId_V65 = (from i in ctx.Mklasse where (i.nifId == NifId.Mklasse_V65) select i.Id).First();
                    // The list holds 25 + 5 + 5 + 2 + 4 = 41 entries, so the first class is drawn
                    // with probability 25/41, V55 with 5/41, V65 with 2/41, and each of the last
                    // four with 1/41.
                    for (int k = 0; k < 25; k++)
                    {
                        mklasser.Add(mMklasseId_M);
                    }
                    for (int k = 0; k < 5; k++)
                    {
                        mklasser.Add(mMklasseId_K);
                    }
                    for (int k = 0; k < 5; k++)
                    {
                        mklasser.Add(mMklasseId_V55);
                    }
                    for (int k = 0; k < 2; k++)
                    {
                        mklasser.Add(mMklasseId_V65);
                    }
                    mklasser.Add((from i in ctx.Mklasse where (i.nifId == NifId.Mklasse_Jm) select i.Id).First());
                    mklasser.Add((from i in ctx.Mklasse where (i.nifId == NifId.Mklasse_Jk) select i.Id).First());
                    mklasser.Add((from i in ctx.Mklasse where (i.nifId == NifId.Mklasse_U) select i.Id).First());
                    mklasser.Add((from i in ctx.Mklasse where (i.nifId == NifId.Mklasse_V73) select i.Id).First());
                    int noneMklasseId = (from i in ctx.Mklasse where (i.navn == Globals.KlasseNone) select i.Id).First();

                    int deltId = 0;
                    bool finnesIkke = false;
                    for (int s = 0; s < nrOfStartLagSt2; s++)
                    {
                        for (int k = 1; k <= nrOfStPlassSt2; k++)
                        {
                            finnesIkke = false;

                            Resultat resultat = new Resultat();
                            resultat.standplass = k;
                            resultat.StevneId = stevneId;
                            // Only one exercise exists here, so the duplicate check means each
                            // participant appears at most once in this competition.
                            resultat.OvelseDefId = ovelser[0];
                            resultat.startLagId = startlag.ElementAt(s);
                            resultat.KlasseId = klasse;
                            // MklasseId1 keeps the random draw because no championship check
                            // follows; only MklasseId2 is set to the placeholder.
                            resultat.MklasseId1 = mklasser[rnd.Next(mklasser.Count)];
                            resultat.godkjVpn = true;
                            resultat.betstartkont = true;

                            while (!finnesIkke)
                            {
                                // The same draw range and retry rule as in addResultatPamSt1
                                // apply.
                                deltId = rnd.Next(1, nrOfDeltakere);
                                if (!ctx.Resultat.Any(p => p.DeltakerId == deltId && p.OvelseDefId == resultat.OvelseDefId))
                                {
                                    finnesIkke = true;
                                    resultat.DeltakerId = deltId;
                                    resultat.KlubbId = syraDor.getDeltakerById(deltId).KlubbId;
                                    // The championship flags are fixed rather than computed: only
                                    // mestNm is true, and MklasseId2 is the placeholder.
                                    resultat.mestKm = false;
                                    resultat.mestDm = false;
                                    resultat.mestNm = true;
                                    resultat.statinit = false;
                                    resultat.MklasseId2 = noneMklasseId;
                                    ctx.Resultat.Add(resultat);
                                    // Each row is committed immediately so the next Any() check
                                    // sees it.
                                    ctx.SaveChanges();
                                }
                            }
                        }
                    }
                }
            }
            catch (Exception e)
            {
                // Failures end the method without rethrowing; earlier committed rows remain.
                sendErrorMsg("SyraDor.DefDbConfig:addResultatPamSt2: " + e.ToString());
            }
        }

        /// <summary>
        /// Fills competition "1610003" with one exercise, random classes and championship classes
        /// chosen in the same way as addResultatPamSt1.
        /// </summary>
        private void addResultatPamSt3()
        {
            try
            {
                Random rnd = new Random();
                SyraDor syraDor = new SyraDor();

                using (Ctx ctx = new Ctx())
                {
                    // A missing exercise name makes First() throw, and the method exits through
                    // the catch block with nothing written.
                    int ovelse = (from i in ctx.OvelseDef where (i.navn == "3 - Luft C-Standard-40") select i.Id).First();

                    // Stevne
                    int stevneId = (from i in ctx.Stevne where (i.stevnenr == "1610003") select i.Id).First();
                    // Competition club used in the championship checks; the row's own KlubbId
                    // comes from the participant.
                    int klubbId = (from i in ctx.Stevne where (i.stevnenr == "1610003") select i.KlubbId).First();
                    int arrId = (from i in ctx.Stevne where (i.stevnenr == "1610003") select i.ArrangementId).First();

                    var startlag = new List<int>();
                    var startlagTmp = from i in ctx.StartLag where (i.ArrangementId == arrId) select i.Id;
                    startlag.AddRange(startlagTmp.ToList());

                    var klasser = new List<int>();
                    klasser.Add((from i in ctx.Klasse where (i.navn == "A") select i.Id).First());
                    klasser.Add((from i in ctx.Klasse where (i.navn == "B") select i.Id).First());
                    klasser.Add((from i in ctx.Klasse where (i.navn == "C") select i.Id).First());
                    klasser.Add((from i in ctx.Klasse where (i.navn == "D") select i.Id).First());

                    var mklasser = new List<int>();
                    // Weighted list again: four "Å" entries out of six, so it is chosen two thirds
                    // of the time.
                    int aMklasseId = (from i in ctx.Mklasse where (i.navn == "Å") select i.Id).First();
                    mklasser.Add(aMklasseId);
                    mklasser.Add(aMklasseId);
                    mklasser.Add(aMklasseId);
                    mklasser.Add(aMklasseId);
                    mklasser.Add((from i in ctx.Mklasse where (i.navn == "V50") select i.Id).First());
                    mklasser.Add((from i in ctx.Mklasse where (i.navn == "V60") select i.Id).First());
                    int noneMklasseId = (from i in ctx.Mklasse where (i.navn == Globals.KlasseNone) select i.Id).First();

                    int deltId = 0;
                    bool finnesIkke = false;
                    // Local copies of the loop bounds; nrOfRunder bounds the stand positions
                    // stored as standplass.
                    int startLagNr = nrOfStartLagSt3;
                    int nrOfRunder = nrOfStPlassSt3;
                    for (int s = 0; s < startLagNr; s++)
                    {
                        for (int k = 1; k <= nrOfRunder; k++)
                        {
                            finnesIkke = false;

                            Resultat resultat = new Resultat();
                            resultat.standplass = k;
                            resultat.StevneId = stevneId;
                            // Start group by position; throws if the arrangement has fewer than
                            // startLagNr groups.
                            resultat.startLagId = startlag.ElementAt(s);
                            resultat.OvelseDefId = ovelse;
                            resultat.KlasseId = klasser[rnd.Next(klasser.Count)];
                            resultat.MklasseId1 = mklasser[rnd.Next(mklasser.Count)];
                            // Copied before the checks so each field can be replaced separately
                            // with the placeholder id.
                            resultat.MklasseId2 = resultat.MklasseId1;
                            resultat.godkjVpn = true;
                            resultat.betstartkont = true;

                            while (!finnesIkke)
                            {
                                deltId = rnd.Next(1, nrOfDeltakere);
                                // A participant may appear in other competitions, but this check
                                // lets them have only one result for this exercise.
                                if (!ctx.Resultat.Any(p => p.DeltakerId == deltId && p.OvelseDefId == resultat.OvelseDefId))
                                {
                                    finnesIkke = true;
                                    resultat.DeltakerId = deltId;
                                    resultat.KlubbId = syraDor.getDeltakerById(deltId).KlubbId;
                                    // Both checks receive the competition's club; a false result
                                    // swaps the matching class field to noneMklasseId.
                                    resultat.mestKm = syraDor.checkDeltakerMestKm(deltId, klubbId);
                                    resultat.mestDm = syraDor.checkDeltakerMestDm(deltId, klubbId);
                                    resultat.mestNm = false;
                                    resultat.statinit = false;
                                    if (!resultat.mestKm)
                                        resultat.MklasseId1 = noneMklasseId;
                                    if (!resultat.mestDm)
                                        resultat.MklasseId2 = noneMklasseId;
                                    ctx.Resultat.Add(resultat);
                                    // Committed per row, which the Any() check above depends on to
                                    // avoid duplicates.
                                    ctx.SaveChanges();
                                }
                            }
                        }
                    }
                }
            }
            catch (Exception e)
            {
                // The error is logged and swallowed.
                sendErrorMsg("SyraDor.DefDbConfig:addResultatPamSt3: " + e.ToString());
            }
        }


        /// <summary>
        /// Fills competition "1610004" with one exercise, the placeholder class and a random first
        /// championship class. Each row is flagged only for the national championship.
        /// </summary>
        private void addResultatPamSt4()
        {
            try
            {
                Random rnd = new Random();
                SyraDor syraDor = new SyraDor();

                using (Ctx ctx = new Ctx())
                {
                    // The single exercise for every row in this competition.
                    int ovelse = (from i in ctx.OvelseDef where (i.navn == "4 - Silhuett") select i.Id).First();

                    // Stevne
                    int stevneId = (from i in ctx.Stevne where (i.stevnenr == "1610004") select i.Id).First();
                    int klubbId = (from i in ctx.Stevne where (i.stevnenr == "1610004") select i.KlubbId).First();
                    int arrId = (from i in ctx.Stevne where (i.stevnenr == "1610004") select i.ArrangementId).First();

                    var startlag = new List<int>();
                    var startlagTmp = from i in ctx.StartLag where (i.ArrangementId == arrId) select i.Id;
                    startlag.AddRange(startlagTmp.ToList());

                    // The same 4:1:1 weighting as in the first method, but without the placeholder
                    // class in the list.
                    var mklasser = new List<int>();
                    int aMklasseId = (from i in ctx.Mklasse where (i.navn == "Å") select i.Id).First();
                    mklasser.Add(aMklasseId);
                    mklasser.Add(aMklasseId);
                    mklasser.Add(aMklasseId);
                    mklasser.Add(aMklasseId);
                    mklasser.Add((from i in ctx.Mklasse where (i.navn == "V50") select i.Id).First());
                    mklasser.Add((from i in ctx.Mklasse where (i.navn == "V60") select i.Id).First());

                    // Two separate placeholder lookups, one in Klasse and one in Mklasse, both
                    // matched on Globals.KlasseNone.
                    int klasse = (from i in ctx.Klasse where (i.navn == Globals.KlasseNone) select i.Id).First();
                    int mklasse = (from i in ctx.Mklasse where (i.navn == Globals.KlasseNone) select i.Id).First();

                    int deltId = 0;
                    bool finnesIkke = false;
                    int startLagNr = nrOfStartLagSt4;
                    int nrOfRunder = nrOfStPlassSt4;
                    for (int s = 0; s < startLagNr; s++)
                    {
                        for (int k = 1; k <= nrOfRunder; k++)
                        {
                            finnesIkke = false;

                            Resultat resultat = new Resultat();
                            resultat.standplass = k;
                            resultat.StevneId = stevneId;
                            resultat.startLagId = startlag.ElementAt(s);
                            resultat.OvelseDefId = ovelse;
                            resultat.KlasseId = klasse;
                            // MklasseId1 keeps its random draw because the flags below are fixed
                            // and no replacement step follows.
                            resultat.MklasseId1 = mklasser[rnd.Next(mklasser.Count)];
                            // The second championship class is set to the placeholder before the
                            // participant is known, since it never depends on the participant.
                            resultat.MklasseId2 = mklasse;
                            resultat.godkjVpn = true;
                            resultat.betstartkont = true;

                            while (!finnesIkke)
                            {
                                // Draws ids in the range 1 to nrOfDeltakere − 1 until one has no
                                // result for this exercise.
                                deltId = rnd.Next(1, nrOfDeltakere);
                                if (!ctx.Resultat.Any(p => p.DeltakerId == deltId && p.OvelseDefId == resultat.OvelseDefId))
                                {
                                    finnesIkke = true;
                                    resultat.DeltakerId = deltId;
                                    resultat.KlubbId = syraDor.getDeltakerById(deltId).KlubbId;
                                    // Fixed flags: only mestNm is set, with no per-participant
                                    // championship check.
                                    resultat.mestKm = false;
                                    resultat.mestDm = false;
                                    resultat.mestNm = true;
                                    resultat.statinit = false;
                                    ctx.Resultat.Add(resultat);
                                    // Immediate save keeps the duplicate check accurate for the
                                    // following slots.
                                    ctx.SaveChanges();
                                }
                            }
                        }
                    }
                }
            }
            catch (Exception e)
            {
                // Logged and swallowed like the other three methods.
                sendErrorMsg("SyraDor.DefDbConfig:addResultatPamSt4: " + e.ToString());
            }
        }
    }
}
