/*
 * Generates test results for a fixed set of events and writes them to the result table.
 * addResultatPamSt5 adds new result rows. The addValuesPam methods fill the score fields of rows
 * they find by event number or by start lag. Each series comes from getRandValString as a string
 * of hit symbols sorted best first; getValFromString turns it into points and an inner-hit count,
 * and get10SkVals rereads the stored series to set per-series sums and a per-shot letter string.
 * addValuesPamSt5 updates the rows that addResultatPamSt5 creates, so it finds them only after
 * that has run. Each method catches its own exceptions and reports them through sendErrorMsg.
 */
using WelveVio;
using SyneTro;
using System;
using System.Collections.Generic;
using System.Linq;

namespace SyraDor
{
    public partial class DefDbConfig
    {
        /// <summary>
        /// Creates one result row for each start lag and shooting place. It covers the first
        /// nrOfStartLagSt5 start lags of the arrangement that owns event 1610011, and places 1 to
        /// nrOfStPlassSt5. Each row gets a random event out of three, a random exercise out of two,
        /// and a random participant who has no result yet for that exercise. Example: 2 start lags
        /// and 3 places give six rows, and each row is saved on its own.
        /// </summary>
        private void addResultatPamSt5()
        {
            try
            {
                Random rand = new Random();

                // Used only to read the drawn participant's club when a row is completed.
                var db = new SyraDor();

                using (var ctx = new Ctx())
                {
                    // The exercise ids are looked up by name. First throws when a name is missing,
                    // and the catch below then ends the run before any row is written.
                    List<int> OvelseDefIdLst = new List<int>();
                    OvelseDefIdLst.Add(ctx.OvelseDef.First(p => p.navn == "8 - NAIS Fin").Id);
                    OvelseDefIdLst.Add(ctx.OvelseDef.First(p => p.navn == "8 - NAIS Grov").Id);

                    // The three candidate events. Each row picks one at random, so the rows of one
                    // start lag can spread across all three.
                    List<int> StevneIdLst = new List<int>();
                    StevneIdLst.Add(ctx.Stevne.First(p => p.stevnenr == "1610011").Id);
                    StevneIdLst.Add(ctx.Stevne.First(p => p.stevnenr == "1610012").Id);
                    StevneIdLst.Add(ctx.Stevne.First(p => p.stevnenr == "1610013").Id);

                    // The start lags come only from the arrangement of the first event, in the
                    // order the query returns them.
                    int arrId = ctx.Stevne.First(p => p.stevnenr == "1610011").ArrangementId;
                    List<int> startLagIdLst = new List<int>();
                    // Index s below picks from this list, so it needs at least nrOfStartLagSt5
                    // entries. Otherwise ElementAt throws and the remaining rows are skipped.
                    startLagIdLst.AddRange(ctx.StartLag.Where(p => p.ArrangementId == arrId).Select(p => p.Id));

                    // Every generated row uses class A and the KlasseNone entry for both Mklasse
                    // fields.
                    int KlasseIdA = ctx.Klasse.First(p => p.navn == "A").Id;
                    int mksKlasseId = ctx.Mklasse.First(p => p.navn == WelveVio.Globals.KlasseNone).Id;

                    // delt holds the latest participant draw. isSet ends the draw loop once a free
                    // participant is found and is cleared at the start of each row.
                    int delt = 0;
                    bool isSet = false;

                    // Outer loop over start lag positions and inner loop over places. Each start
                    // lag therefore gets nrOfStPlassSt5 rows, one per place.
                    for (int s = 0; s < nrOfStartLagSt5; s++)
                    {
                        for (int plass = 1; plass <= nrOfStPlassSt5; plass++)
                        {
                            isSet = false;
                            Resultat resultat = new Resultat();
                            resultat.standplass = plass;

                            // Events og Stevner
                            resultat.StevneId = StevneIdLst[rand.Next(StevneIdLst.Count())];
                            // All rows of one outer pass share start lag s and differ in place.
                            resultat.startLagId = startLagIdLst.ElementAt(s);
                            // The exercise is fixed here, before the participant draw, because the
                            // check below looks for a free participant per exercise.
                            resultat.OvelseDefId = OvelseDefIdLst[rand.Next(OvelseDefIdLst.Count())];
                            resultat.KlasseId = KlasseIdA;
                            resultat.MklasseId1 = mksKlasseId;
                            resultat.MklasseId2 = mksKlasseId;
                            // Generated rows are marked as approved and paid.
                            resultat.godkjVpn = true;
                            resultat.betstartkont = true;

                            // Draws repeat until a participant turns up who has no result for this
                            // exercise anywhere in the table. Each participant thus ends up with
                            // at most one row per exercise. The id range must still hold such a
                            // participant for the loop to finish.
                            while (!isSet)
                            {
                                // Random.Next(1, n) excludes n, so the drawn ids run from 1 to
                                // nrOfDeltakere - 1.
                                delt = rand.Next(1, nrOfDeltakere);
                                if (!ctx.Resultat.Any(p => p.DeltakerId == delt && p.OvelseDefId == resultat.OvelseDefId))
                                {
                                    isSet = true;
                                    resultat.DeltakerId = delt;
                                    // The club is copied from the drawn participant's record
                                    // rather than chosen at random.
                                    resultat.KlubbId = db.getDeltakerById(delt).KlubbId;
                                    // Championship and statistics flags start out cleared on each
                                    // new row.
                                    resultat.mestKm = false;
                                    resultat.mestDm = false;
                                    resultat.mestNm = false;
                                    resultat.statinit = false;
                                    ctx.Resultat.Add(resultat);
                                    // Each row is saved before the next draw, so the Any check for
                                    // later places in this run can find it in the table and will
                                    // not reuse the participant for the same exercise.
                                    ctx.SaveChanges();
                                }
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // Any failure ends the whole run. Rows saved before it stay in the table, and the
                // message carries the full exception text.
                sendErrorMsg("SyraDor.DefDbConfig:addResultatPamSt5: " + ex.ToString());
            }
        }

        /// <summary>
        /// Fills the score fields of every result row of event 1610001 with random data. There are
        /// three parts of four series each, five shots per series, all allowing inner hits. Part
        /// one draws with loops 4; parts two and three draw with loops 3. All rows are saved
        /// together at the end, so a failure before that point stores none of the changes.
        /// </summary>
        private void addValuesPamSt1()
        {
            try
            {
                Random rand = new Random();

                using (var ctx = new Ctx())
                {
                    // Events
                    int stevneId = ctx.Stevne.First(p => p.stevnenr == "1610001").Id;
                    // First throws when no main exercise has this name, which stops the method
                    // before any row is touched.
                    int oId = ctx.HovedOvelse.First(p => p.navn == prog7).Id;

                    // Resultater
                    List<Resultat> resultats = ctx.Resultat.Where(p => p.StevneId == stevneId).ToList();
                    List<char> chVal = new List<char>();
                    foreach (Resultat r in resultats)
                    {
                        // For each part, serier collects the shot strings, delsum their points and
                        // innertr their inner-hit counts, each entry ended by ';'. sum is the part
                        // total, while totVal and totInn run across all parts of the row.
                        int val = 0;
                        int sum = 0;
                        int totVal = 0;
                        int totInn = 0;
                        int innr = 0;
                        string serier = string.Empty;
                        string delsum = string.Empty;
                        string innertr = string.Empty;
                        for (int s = 0; s < 4; s++)
                        {
                            // The series is the first five generated symbols, best first. If fewer
                            // than five were drawn, an empty string comes back; it adds a bare ';'
                            // and zero points. Example: '99874' adds 37 points.
                            string ser = getRandValString(rand, 4, 5, true);
                            // val and innr are overwritten by each call, so they are added to the
                            // running totals before the next series is drawn.
                            getValFromString(ser, out val, out innr);
                            serier += ser + ";";
                            delsum += val.ToString() + ";";
                            innertr += innr.ToString() + ";";
                            totVal += val;
                            totInn += innr;
                            sum += val;
                        }
                        r.serierDelOvelse1 = serier;
                        r.delsumDelOvelse1 = delsum;
                        r.innertreffDelOvelse1 = innertr;
                        r.sumDelOvelse1 = sum;

                        // Only the per-part values are reset here. totVal and totInn keep adding
                        // across parts.
                        serier = string.Empty;
                        delsum = string.Empty;
                        innertr = string.Empty;
                        sum = 0;
                        for (int s = 0; s < 4; s++)
                        {
                            string ser = getRandValString(rand, 3, 5, true);
                            getValFromString(ser, out val, out innr);
                            serier += ser + ";";
                            delsum += val.ToString() + ";";
                            innertr += innr.ToString() + ";";
                            totVal += val;
                            totInn += innr;
                            sum += val;
                        }
                        r.serierDelOvelse2 = serier;
                        r.delsumDelOvelse2 = delsum;
                        r.innertreffDelOvelse2 = innertr;
                        r.sumDelOvelse2 = sum;

                        // delovelse 3
                        serier = string.Empty;
                        delsum = string.Empty;
                        innertr = string.Empty;
                        sum = 0;
                        for (int s = 0; s < 4; s++)
                        {
                            string ser = getRandValString(rand, 3, 5, true);
                            getValFromString(ser, out val, out innr);
                            serier += ser + ";";
                            delsum += val.ToString() + ";";
                            innertr += innr.ToString() + ";";
                            totVal += val;
                            totInn += innr;
                            sum += val;
                        }
                        r.serierDelOvelse3 = serier;
                        r.delsumDelOvelse3 = delsum;
                        r.innertreffDelOvelse3 = innertr;
                        r.sumDelOvelse3 = sum;

                        // These totals span all twelve series of the three parts.
                        r.totinnertreff = totInn;
                        r.totsum = totVal;
                        // Must follow the series assignments above, because it rereads the stored
                        // serier fields to set sumr1 to sumr8 and the per-shot letter string.
                        // Boundaries only fall where the running shot count is a multiple of
                        // nrOfStartLagSt5.
                        get10SkVals(r, nrOfStartLagSt5, true);

                        // Marks the row as a completed result and clears every other status flag.
                        r.statcomplete = true;
                        r.statincomplete = false;
                        r.statdnf = false;
                        r.statdns = false;
                        r.statdsq = false;
                    }
                    // One save for all rows of the event.
                    ctx.SaveChanges();
                }
            }
            catch (Exception ex)
            {
                sendErrorMsg("SyraDor.DefDbConfig:addValuesPamSt1: " + ex.ToString());
            }
        }

        /// <summary>
        /// Fills every result row of event 1610002 with nrOfStartLagSt5 random series totals
        /// instead of shot strings. Each total is 2 to 11, since Random.Next excludes 12. Each
        /// inner count is 0 to 5 and is drawn independently of the total.
        /// </summary>
        private void addValuesPamSt2()
        {
            try
            {
                Random rand = new Random();

                using (var ctx = new Ctx())
                {
                    // Events
                    int stevneId = ctx.Stevne.First(p => p.stevnenr == "1610002").Id;
                    // First throws when no main exercise is named Felt, which stops the method
                    // before any row changes.
                    int oId = ctx.HovedOvelse.First(p => p.navn == "Felt").Id;

                    // Resultater
                    List<Resultat> resultats = ctx.Resultat.Where(p => p.StevneId == stevneId).ToList();
                    List<char> chVal = new List<char>();
                    foreach (Resultat r in resultats)
                    {
                        int val = 0;
                        int sum = 0;
                        int totVal = 0;
                        int innr = 0;
                        int totInn = 0;
                        string serier = string.Empty;
                        // The first ten series also go to sumr1 to sumr10 and ix1 to ix10. Any
                        // later series count only in the joined string and the totals.
                        for (int s = 0; s < nrOfStartLagSt5; s++)
                        {
                            val = rand.Next(2,12);
                            innr = rand.Next(0,6);
                            serier += val.ToString() + ";";
                            totVal += val;
                            totInn += innr;
                            sum += val;
                            if (s == 0)
                            {
                                r.sumr1 = val;
                                r.ix1 = innr;
                            }
                            else if (s == 1)
                            {
                                r.sumr2 = val;
                                r.ix2 = innr;
                            }
                            else if (s == 2)
                            {
                                r.sumr3 = val;
                                r.ix3 = innr;
                            }
                            else if (s == 3)
                            {
                                r.sumr4 = val;
                                r.ix4 = innr;
                            }
                            else if (s == 4)
                            {
                                r.sumr5 = val;
                                r.ix5 = innr;
                            }
                            else if (s == 5)
                            {
                                r.sumr6 = val;
                                r.ix6 = innr;
                            }
                            else if (s == 6)
                            {
                                r.sumr7 = val;
                                r.ix7 = innr;
                            }
                            else if (s == 7)
                            {
                                r.sumr8 = val;
                                r.ix8 = innr;
                            }
                            else if (s == 8)
                            {
                                r.sumr9 = val;
                                r.ix9 = innr;
                            }
                            else if (s == 9)
                            {
                                r.sumr10 = val;
                                r.ix10 = innr;
                            }
                        }
                        // Here the part-one delsum field holds the series totals. Example: draws
                        // 7, 11 and 3 give '7;11;3;' and sumDelOvelse1 21. No shot strings are
                        // written and get10SkVals is not called.
                        r.delsumDelOvelse1 = serier;
                        r.sumDelOvelse1 = sum;
                        r.totinnertreff = totInn;
                        r.totsum = totVal;

                        r.statcomplete = true;
                        r.statincomplete = false;
                        r.statdnf = false;
                        r.statdns = false;
                        r.statdsq = false;
                    }
                    // One save covers every row of the event.
                    ctx.SaveChanges();
                }
            }
            catch (Exception ex)
            {
                sendErrorMsg("SyraDor.DefDbConfig:addValuesPamSt2: " + ex.ToString());
            }
        }

        /// <summary>
        /// Fills every result row of event 1610003 with eight series of five shots in a single
        /// part. The series are drawn without the O symbol, since ix is false. Per-series sums are
        /// then set through get10SkVals.
        /// </summary>
        private void addValuesPamSt3()
        {
            try
            {
                Random rand = new Random();

                using (var ctx = new Ctx())
                {
                    // Events
                    int stevneId = ctx.Stevne.First(p => p.stevnenr == "1610003").Id;
                    // First throws when no main exercise has this name, ending the method before
                    // any row changes.
                    int oId = ctx.HovedOvelse.First(p => p.navn == prog3c).Id;

                    // Resultater
                    List<Resultat> resultats = ctx.Resultat.Where(p => p.StevneId == stevneId).ToList();
                    List<char> chVal = new List<char>();
                    foreach (Resultat r in resultats)
                    {
                        int val = 0;
                        int sum = 0;
                        int totVal = 0;
                        int totInn = 0;
                        string serier = string.Empty;
                        string delsum = string.Empty;
                        string innertr = string.Empty;
                        for (int s = 0; s < 8; s++)
                        {
                            string ser = getRandValString(rand, 4, 5, false);
                            // getValFromString writes each series' inner count straight into
                            // totInn, which is appended to innertr before the next series replaces
                            // it.
                            getValFromString(ser, out val, out totInn);
                            serier += ser + ";";
                            delsum += val.ToString() + ";";
                            innertr += totInn.ToString() + ";";
                            totVal += val;
                            sum += val;
                        }
                        r.serierDelOvelse1 = serier;
                        r.delsumDelOvelse1 = delsum;
                        r.innertreffDelOvelse1 = innertr;
                        r.sumDelOvelse1 = sum;
                        r.totsum = totVal;
                        // With eight series of exactly five shots, shotPerSeries 5 puts the points
                        // of series k into sumr k, for k = 1 to 8. false leaves perTreffRangStr as
                        // it was. Series already stored in parts two to six of the row are read
                        // too, and they would shift these boundaries.
                        get10SkVals(r, 5, false);

                        r.statcomplete = true;
                        r.statincomplete = false;
                        r.statdnf = false;
                        r.statdns = false;
                        r.statdsq = false;
                    }
                    // One save covers every row of the event.
                    ctx.SaveChanges();
                }
            }
            catch (Exception ex)
            {
                sendErrorMsg("SyraDor.DefDbConfig:addValuesPamSt3: " + ex.ToString());
            }
        }

        /// <summary>
        /// Fills every result row of event 1610004 with six parts of two series each, all allowing
        /// inner hits. Parts one and four draw with loops 4; the others draw with loops 3. Totals
        /// run over all twelve series, and get10SkVals then sets the series sums and the per-shot
        /// string.
        /// </summary>
        private void addValuesPamSt4()
        {
            try
            {
                Random rand = new Random();

                using (var ctx = new Ctx())
                {
                    // Events
                    int stevneId = ctx.Stevne.First(p => p.stevnenr == "1610004").Id;
                    // First throws when no main exercise has this name, ending the method before
                    // any row changes.
                    int oId = ctx.HovedOvelse.First(p => p.navn == prog4).Id;

                    // Resultater
                    List<Resultat> resultats = ctx.Resultat.Where(p => p.StevneId == stevneId).ToList();
                    List<char> chVal = new List<char>();
                    foreach (Resultat r in resultats)
                    {
                        int val = 0;
                        int sum = 0;
                        int totVal = 0;
                        int totInn = 0;
                        int innr = 0;
                        string serier = string.Empty;
                        string delsum = string.Empty;
                        string innertr = string.Empty;
                        // Each part follows the same steps: draw, score, append to the three
                        // strings, then add to the part sum and the totals.
                        for (int s = 0; s < 2; s++)
                        {
                            string ser = getRandValString(rand, 4, 5, true);
                            getValFromString(ser, out val, out innr);
                            serier += ser + ";";
                            delsum += val.ToString() + ";";
                            innertr += innr.ToString() + ";";
                            totVal += val;
                            totInn += innr;
                            sum += val;
                        }
                        r.serierDelOvelse1 = serier;
                        r.delsumDelOvelse1 = delsum;
                        r.innertreffDelOvelse1 = innertr;
                        r.sumDelOvelse1 = sum;

                        // The per-part locals restart for each part, while totVal and totInn carry
                        // on across parts.
                        serier = string.Empty;
                        delsum = string.Empty;
                        innertr = string.Empty;
                        sum = 0;
                        for (int s = 0; s < 2; s++)
                        {
                            string ser = getRandValString(rand, 3, 5, true);
                            getValFromString(ser, out val, out innr);
                            serier += ser + ";";
                            delsum += val.ToString() + ";";
                            innertr += innr.ToString() + ";";
                            totVal += val;
                            totInn += innr;
                            sum += val;
                        }
                        r.serierDelOvelse2 = serier;
                        r.delsumDelOvelse2 = delsum;
                        r.innertreffDelOvelse2 = innertr;
                        r.sumDelOvelse2 = sum;

                        // delovelse 3
                        serier = string.Empty;
                        delsum = string.Empty;
                        innertr = string.Empty;
                        sum = 0;
                        for (int s = 0; s < 2; s++)
                        {
                            string ser = getRandValString(rand, 3, 5, true);
                            getValFromString(ser, out val, out innr);
                            serier += ser + ";";
                            delsum += val.ToString() + ";";
                            innertr += innr.ToString() + ";";
                            totVal += val;
                            totInn += innr;
                            sum += val;
                        }
                        r.serierDelOvelse3 = serier;
                        r.delsumDelOvelse3 = delsum;
                        r.innertreffDelOvelse3 = innertr;
                        r.sumDelOvelse3 = sum;

                        // delovelse 4
                        serier = string.Empty;
                        delsum = string.Empty;
                        innertr = string.Empty;
                        sum = 0;
                        for (int s = 0; s < 2; s++)
                        {
                            string ser = getRandValString(rand, 4, 5, true);
                            getValFromString(ser, out val, out innr);
                            serier += ser + ";";
                            delsum += val.ToString() + ";";
                            innertr += innr.ToString() + ";";
                            totVal += val;
                            totInn += innr;
                            sum += val;
                        }
                        r.serierDelOvelse4 = serier;
                        r.delsumDelOvelse4 = delsum;
                        r.innertreffDelOvelse4 = innertr;
                        r.sumDelOvelse4 = sum;

                        // delovelse 5
                        serier = string.Empty;
                        delsum = string.Empty;
                        innertr = string.Empty;
                        sum = 0;
                        for (int s = 0; s < 2; s++)
                        {
                            string ser = getRandValString(rand, 3, 5, true);
                            getValFromString(ser, out val, out innr);
                            serier += ser + ";";
                            delsum += val.ToString() + ";";
                            innertr += innr.ToString() + ";";
                            totVal += val;
                            totInn += innr;
                            sum += val;
                        }
                        r.serierDelOvelse5 = serier;
                        r.delsumDelOvelse5 = delsum;
                        r.innertreffDelOvelse5 = innertr;
                        r.sumDelOvelse5 = sum;

                        // delovelse 6
                        serier = string.Empty;
                        delsum = string.Empty;
                        innertr = string.Empty;
                        sum = 0;
                        for (int s = 0; s < 2; s++)
                        {
                            string ser = getRandValString(rand, 3, 5, true);
                            getValFromString(ser, out val, out innr);
                            serier += ser + ";";
                            delsum += val.ToString() + ";";
                            innertr += innr.ToString() + ";";
                            totVal += val;
                            totInn += innr;
                            sum += val;
                        }
                        r.serierDelOvelse6 = serier;
                        r.delsumDelOvelse6 = delsum;
                        r.innertreffDelOvelse6 = innertr;
                        r.sumDelOvelse6 = sum;

                        // Totals cover all six parts.
                        r.totinnertreff = totInn;
                        r.totsum = totVal;

                        // har per skudd rangering
                        get10SkVals(r, nrOfStartLagSt5, true);

                        r.statcomplete = true;
                        r.statincomplete = false;
                        r.statdnf = false;
                        r.statdns = false;
                        r.statdsq = false;
                    }
                    // Changes of all rows are saved once here, so a failure inside the loop stores
                    // none of them.
                    ctx.SaveChanges();
                }
            }
            catch (Exception ex)
            {
                sendErrorMsg("SyraDor.DefDbConfig:addValuesPamSt4: " + ex.ToString());
            }
        }

        /// <summary>
        /// Fills the rows of every start lag in the arrangement of event 1610011, which are the
        /// rows addResultatPamSt5 creates. Each row gets four parts of two, two, one and one
        /// series. Parts one and four draw with loops 4; parts two and three draw with loops 3.
        /// Changes are saved after each start lag, so a failure keeps the start lags already
        /// finished.
        /// </summary>
        private void addValuesPamSt5()
        {
            try
            {
                Random rand = new Random();

                using (var ctx = new Ctx())
                {
                    // Events
                    int arrId = ctx.Stevne.First(p => p.stevnenr == "1610011").ArrangementId;
                    // Rows are reached through their start lag rather than their event, so rows
                    // drawn for any of the three events at creation are all filled.
                    var startLagLst = ctx.StartLag.Where(p => p.ArrangementId == arrId);
                    foreach (StartLag sLag in startLagLst)
                    {
                        // Resultater
                        List<Resultat> resultats = ctx.Resultat.Where(p => p.startLagId == sLag.Id).ToList();
                        List<char> chVal = new List<char>();
                        foreach (Resultat r in resultats)
                        {
                            int val = 0;
                            int sum = 0;
                            int totVal = 0;
                            int totInn = 0;
                            int innr = 0;
                            string serier = string.Empty;
                            string delsum = string.Empty;
                            string innertr = string.Empty;
                            // Part one takes two series drawn with loops 4.
                            for (int s = 0; s < 2; s++)
                            {
                                string ser = getRandValString(rand, 4, 5, true);
                                getValFromString(ser, out val, out innr);
                                serier += ser + ";";
                                delsum += val.ToString() + ";";
                                innertr += innr.ToString() + ";";
                                totVal += val;
                                totInn += innr;
                                sum += val;
                            }
                            r.serierDelOvelse1 = serier;
                            r.delsumDelOvelse1 = delsum;
                            r.innertreffDelOvelse1 = innertr;
                            r.sumDelOvelse1 = sum;

                            serier = string.Empty;
                            delsum = string.Empty;
                            innertr = string.Empty;
                            sum = 0;
                            for (int s = 0; s < 2; s++)
                            {
                                string ser = getRandValString(rand, 3, 5, true);
                                getValFromString(ser, out val, out innr);
                                serier += ser + ";";
                                delsum += val.ToString() + ";";
                                innertr += innr.ToString() + ";";
                                totVal += val;
                                totInn += innr;
                                sum += val;
                            }
                            r.serierDelOvelse2 = serier;
                            r.delsumDelOvelse2 = delsum;
                            r.innertreffDelOvelse2 = innertr;
                            r.sumDelOvelse2 = sum;

                            // delovelse 3
                            serier = string.Empty;
                            delsum = string.Empty;
                            innertr = string.Empty;
                            sum = 0;
                            // Parts three and four hold one series each.
                            for (int s = 0; s < 1; s++)
                            {
                                string ser = getRandValString(rand, 3, 5, true);
                                getValFromString(ser, out val, out innr);
                                serier += ser + ";";
                                delsum += val.ToString() + ";";
                                innertr += innr.ToString() + ";";
                                totVal += val;
                                totInn += innr;
                                sum += val;
                            }
                            r.serierDelOvelse3 = serier;
                            r.delsumDelOvelse3 = delsum;
                            r.innertreffDelOvelse3 = innertr;
                            r.sumDelOvelse3 = sum;

                            // delovelse 4
                            serier = string.Empty;
                            delsum = string.Empty;
                            innertr = string.Empty;
                            sum = 0;
                            for (int s = 0; s < 1; s++)
                            {
                                string ser = getRandValString(rand, 4, 5, true);
                                getValFromString(ser, out val, out innr);
                                serier += ser + ";";
                                delsum += val.ToString() + ";";
                                innertr += innr.ToString() + ";";
                                totVal += val;
                                totInn += innr;
                                sum += val;
                            }
                            r.serierDelOvelse4 = serier;
                            r.delsumDelOvelse4 = delsum;
                            r.innertreffDelOvelse4 = innertr;
                            r.sumDelOvelse4 = sum;

                            // These totals cover all six series of the row.
                            r.totinnertreff = totInn;
                            r.totsum = totVal;

                            // har per skudd rangering
                            get10SkVals(r, nrOfStartLagSt5, true);

                            r.statcomplete = true;
                            r.statincomplete = false;
                            r.statdnf = false;
                            r.statdns = false;
                            r.statdsq = false;
                        }
                        // Saving per start lag stores each finished group before the next one is
                        // queried.
                        ctx.SaveChanges();
                    }
                }
            }
            catch (Exception ex)
            {
                sendErrorMsg("SyraDor.DefDbConfig:addValuesPamSt5: " + ex.ToString());
            }
        }

        /// <summary>
        /// Rebuilds the per-series sums and a per-shot letter string from the six serier fields of
        /// a row. The fields are joined and split on ';'. Each symbol adds its points to a running
        /// series sum. After each series, if the shot count so far is 1 to 8 times shotPerSeries,
        /// that sum goes to sumr1 to sumr8 and restarts. Example: 'O9876;X5432' with shotPerSeries
        /// 5 gives sumr1 = nrOfStartLagSt5 + 30 and sumr2 = nrOfStartLagSt5 + 14.
        /// </summary>
        private void get10SkVals(Resultat resultat, int shotPerSeries, bool savePerTreffRangStr)
        {
            try
            {
                // Null parts join as empty strings. Every caller ends each series with ';', so
                // series from different parts stay separate after the join.
                string serier = resultat.serierDelOvelse1
                              + resultat.serierDelOvelse2
                              + resultat.serierDelOvelse3
                              + resultat.serierDelOvelse4
                              + resultat.serierDelOvelse5
                              + resultat.serierDelOvelse6;
                if (serier == null)
                {
                    return;
                }

                // A row with no series keeps its sums and its per-shot string unchanged.
                if (serier.Equals(string.Empty))
                {
                    return;
                }

                string perTreffRangStr = string.Empty;
                char[] sep0 = new char[] { ';' };
                // RemoveEmptyEntries drops the empty slot after the final ';' and any empty
                // series, so an empty series adds no shots and never counts toward a boundary.
                string[] allSerier = serier.Split(sep0, StringSplitOptions.RemoveEmptyEntries);
                // shCount counts shots across all series and is never reset. serSum resets only
                // when a boundary is hit, so a series that leaves shCount off a multiple of
                // shotPerSeries carries its points into the next stored sum.
                int shCount = 0;
                int serSum = 0;
                for (int i = 0; i < allSerier.Length; i++)
                {
                    string s = allSerier[i];
                    // Every character counts as a shot, including characters outside the mapping
                    // below.
                    for (int j = 0; j < s.Length; j++)
                    {
                        char ch = s[j];
                        shCount++;
                        if (ch == 'O')
                        {
                            // Letters are prepended, so the finished string lists shots from last
                            // to first. A to K run from O and X down to 1, so 'OX98' becomes
                            // 'DCBA'.
                            perTreffRangStr = "A" + perTreffRangStr;
                            // O and X add the same points; only the letter tells them apart.
                            serSum += nrOfStartLagSt5;
                        }
                        else if (ch == 'X')
                        {
                            perTreffRangStr = "B" + perTreffRangStr;
                            serSum += nrOfStartLagSt5;
                        }
                        else if (ch == '9')
                        {
                            perTreffRangStr = "C" + perTreffRangStr;
                            serSum += 9;
                        }
                        else if (ch == '8')
                        {
                            perTreffRangStr = "D" + perTreffRangStr;
                            serSum += 8;
                        }
                        else if (ch == '7')
                        {
                            perTreffRangStr = "E" + perTreffRangStr;
                            serSum += 7;
                        }
                        else if (ch == '6')
                        {
                            perTreffRangStr = "F" + perTreffRangStr;
                            serSum += 6;
                        }
                        else if (ch == '5')
                        {
                            perTreffRangStr = "G" + perTreffRangStr;
                            serSum += 5;
                        }
                        else if (ch == '4')
                        {
                            perTreffRangStr = "H" + perTreffRangStr;
                            serSum += 4;
                        }
                        else if (ch == '3')
                        {
                            perTreffRangStr = "I" + perTreffRangStr;
                            serSum += 3;
                        }
                        else if (ch == '2')
                        {
                            perTreffRangStr = "J" + perTreffRangStr;
                            serSum += 2;
                        }
                        else if (ch == '1')
                        {
                            perTreffRangStr = "K" + perTreffRangStr;
                            serSum++;
                        }
                        else
                        {
                            // Any other character gets letter T and adds no points.
                            perTreffRangStr = "T" + perTreffRangStr;
                        }
                    }

                    // Only the first eight boundaries are stored. Series after the eighth boundary
                    // still add to serSum, but that sum is not written anywhere.
                    if (shCount == shotPerSeries)
                    {
                        resultat.sumr1 = serSum;
                        serSum = 0;
                    }
                    else if (shCount == 2 * shotPerSeries)
                    {
                        resultat.sumr2 = serSum;
                        serSum = 0;
                    }
                    else if (shCount == 3 * shotPerSeries)
                    {
                        resultat.sumr3 = serSum;
                        serSum = 0;
                    }
                    else if (shCount == 4 * shotPerSeries)
                    {
                        resultat.sumr4 = serSum;
                        serSum = 0;
                    }
                    else if (shCount == 5 * shotPerSeries)
                    {
                        resultat.sumr5 = serSum;
                        serSum = 0;
                    }
                    else if (shCount == 6 * shotPerSeries)
                    {
                        resultat.sumr6 = serSum;
                        serSum = 0;
                    }
                    else if (shCount == 7 * shotPerSeries)
                    {
                        resultat.sumr7 = serSum;
                        serSum = 0;
                    }
                    else if (shCount == 8 * shotPerSeries)
                    {
                        resultat.sumr8 = serSum;
                        serSum = 0;
                    }
                }

                // When the flag is false, the string is built but not kept.
                if (savePerTreffRangStr)
                {
                    resultat.perTreffRangStr = perTreffRangStr;
                }
            }
            catch (Exception ex)
            {
                // On failure the row keeps whatever sums were already written.
                sendErrorMsg("SyraDor.DefDbConfig:get10SkVals: " + ex.ToString());
            }
        }

        /// <summary>
        /// Scores one series string. A character equal to Globals.InnerTreff adds nrOfStartLagSt5
        /// points and one inner hit. A character equal to Globals.TiTreff adds the same points with
        /// no inner hit. Digits add their value, and anything else adds nothing. Example: '99874'
        /// gives delSum 37 and innerTreff 0.
        /// </summary>
        private void getValFromString(string str, out int delSum, out int innerTreff)
        {
            // Both outputs are set before the try, so they hold zero when the string cannot be
            // read, for example when it is null.
            delSum = 0;
            innerTreff = 0;
            try
            {
                str = str.ToUpper();
                foreach (char ch in str)
                {
                    if (ch.Equals(Globals.InnerTreff))
                    {
                        innerTreff++;
                        delSum += nrOfStartLagSt5;
                    }
                    else if (ch.Equals(Globals.TiTreff))
                    {
                        delSum += nrOfStartLagSt5;
                    }
                    else if (char.IsNumber(ch))
                    {
                        // GetNumericValue returns a double, which is cast here to whole points.
                        delSum += (int)char.GetNumericValue(ch);
                    }
                }
            }
            catch (Exception ex)
            {
                sendErrorMsg("SyraDor.DefDbConfig:getValFromString: " + ex.ToString());
            }
        }

        /// <summary>
        /// Builds one series of hit symbols sorted best first. For each symbol in turn (O only when
        /// ix is true, then X, then 9 down to 4), it makes loops draws and appends the symbol on
        /// each draw that falls below that symbol's threshold. It then keeps the first count
        /// characters. Example: loops 4 and count 5 with one O, two X and three 9 drawn give
        /// 'OXX999...' cut to 'OXX99'.
        /// </summary>
        private string getRandValString(Random rand, int loops, int count, bool ix)
        {
            try
            {
                string retVal = string.Empty;
                if (ix)
                {
                    for (int i = 0; i < loops; i++)
                    {
                        // Thresholds rise by one per symbol, from 2 up to 9, so each later symbol
                        // is at least as likely per draw as the one before it.
                        if (rand.Next(nrOfStartLagSt5) < 2)
                        {
                            retVal += "O";
                        }
                    }
                }
                // Digits 3 to 1 are never produced, so series from here hold only O, X and 9 down
                // to 4.
                for (int i = 0; i < loops; i++)
                {
                    if (rand.Next(nrOfStartLagSt5) < 3)
                    {
                        retVal += "X";
                    }
                }
                for (int i = 0; i < loops; i++)
                {
                    if (rand.Next(nrOfStartLagSt5) < 4)
                    {
                        retVal += "9";
                    }
                }
                for (int i = 0; i < loops; i++)
                {
                    if (rand.Next(nrOfStartLagSt5) < 5)
                    {
                        retVal += "8";
                    }
                }
                for (int i = 0; i < loops; i++)
                {
                    if (rand.Next(nrOfStartLagSt5) < 6)
                    {
                        retVal += "7";
                    }
                }
                for (int i = 0; i < loops; i++)
                {
                    if (rand.Next(nrOfStartLagSt5) < 7)
                    {
                        retVal += "6";
                    }
                }
                for (int i = 0; i < loops; i++)
                {
                    if (rand.Next(nrOfStartLagSt5) < 8)
                    {
                        retVal += "5";
                    }
                }
                for (int i = 0; i < loops; i++)
                {
                    if (rand.Next(nrOfStartLagSt5) < 9)
                    {
                        retVal += "4";
                    }
                }
                // Substring throws when fewer than count symbols were drawn, and the catch then
                // returns an empty series. Otherwise the result is exactly count characters long.
                return retVal.Substring(0, count);
            }
            catch (Exception ex)
            {
                sendErrorMsg("SyraDor.DefDbConfig:getRandVal: " + ex.ToString());
                return string.Empty;
            }
        }

        /// <summary>
        /// Forwards an info message to the sendInfo handler when one is set; with none set, the
        /// message is dropped.
        /// </summary>
        private void sendInfoMsg(string s)
        {
            try
            {
                if (sendInfo != null)
                {
                    sendInfo(s);
                }
            }
            catch (Exception ex)
            {
                // A failure inside the info handler is passed straight to sendError.
                sendError("SyraDor.DefDbConfig:sendInfoMsg: " + ex.ToString());
            }
        }
        /// <summary>
        /// Error sink for every method here. It passes the text to the sendError handler when one
        /// is set and drops it otherwise. Callers never see the exception, so a failed step shows
        /// up only through this handler.
        /// </summary>
        private void sendErrorMsg(string s)
        {
            try
            {
                if (sendError != null)
                {
                    sendError(s);
                }
            }
            catch (Exception ex)
            {
                sendError("SyraDor.DefDbConfig:sendErrorMsg: " + ex.ToString());
            }
        }
    }

}
