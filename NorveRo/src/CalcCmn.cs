/*
 * Ranks shooting results for three rangering kinds, picked by id through Globals (Bane, Felt,
 * Luft), and writes placements, class grades, shoot-off flags, prize amounts and medal names
 * straight onto the ResultatViewRang rows. The sort methods order rows by status and then by a
 * chain of score tie-breakers. They group rows whose whole tie-break key matches and pass those
 * groups to setPlacement, which gives each group one shared place and moves the next place on by
 * the group's size. calculatePrize, calculateBestemPrize and placeToMedal read plasseringVal or
 * list order, so a sort must run before them. In nm mode, rows flagged utenlStatsb get no place
 * and are left out of medal counts, shoot-off ties and the domestic prize pool. Each public method
 * catches its own exceptions and reports them through the static sendError event; methods that
 * return a value give back a fallback such as false, 0 or an empty list.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using WelveVio;
using SyneTro;

namespace NorveRo
{
    public class CalcCmn
    {
        /// <summary>
        /// Case-insensitive comparer built for the nb-NO culture in the constructor. Every sort
        /// that breaks ties on enavn or fnavn uses it, so names follow that culture's collation
        /// whatever the thread culture is. klubbNavn and perTreffRangStr still use the default
        /// comparer.
        /// </summary>
        StringComparer strCompareNo;

        /// <summary>
        /// Both events are static, so all CalcCmn instances report to the same subscribers.
        /// sendInfoMsg and sendErrorMsg raise them only when a handler is attached; with no
        /// subscriber the message is dropped.
        /// </summary>
        public static event message sendInfo;
        public static event message sendError;

        public CalcCmn()
        {
            CultureInfo nbNO = new CultureInfo("nb-NO");
            // The comparer is created once, with ignoreCase true, so "berg" and "Berg" compare
            // equal and the sort falls through to the next key.
            strCompareNo = StringComparer.Create(nbNO, true);
        }


        //Kvalifisering
        public void getKlasseOppr(int rangeringsId, OvelseDef ovelse, List<ResultatViewRang> resultatIn, int maksFelt, int klasseNifId, bool redusertFelt)
        {
            // Grades each row through the single-row overload. That overload has its own
            // try/catch, so one failing row is logged and the loop goes on. This outer catch only
            // sees failures of the loop itself, such as a null list or a list changed while it is
            // being enumerated.
            try
            {
                foreach (ResultatViewRang r in resultatIn)
                {
                    // maksFelt is passed on as the single-row overload's rankingBasefelt.
                    getKlasseOppr(rangeringsId, ovelse, r, maksFelt, klasseNifId, redusertFelt);
                }
            }
            catch (Exception ex)
            {
                sendErrorMsg("NorveRo.CalcCmn:getKlasseOppr: " + ex.ToString());
            }
        }

        public void getKlasseOppr(int rangeringsId, OvelseDef ovelse, ResultatViewRang res, int rankingBasefelt, int klasseNifId, bool redusertFelt)
        {
            try
            {
                // Bane and Luft compare the raw totsum with the exercise's klasseb and klassea
                // limits. With klasseb 500 and klassea 540, a totsum of 520 gives B, 540 gives A
                // and 499 stays C.
                if (rangeringsId == Globals.RangeringBaneId || rangeringsId == Globals.RangeringLuftId)
                {
                    // C is the starting grade, so any score below klasseb keeps it. The B test is
                    // the half-open range from klasseb up to but not including klassea, so a score
                    // equal to klassea falls into the A branch.
                    res.infoOpprFinText = "C";
                    if (res.totsum >= ovelse.klasseb && res.totsum < ovelse.klassea)
                    {
                        res.infoOpprFinText = "B";
                    }
                    else if (res.totsum >= ovelse.klassea)
                    {
                        res.infoOpprFinText = "A";
                    }
                }
                else if (rangeringsId == Globals.RangeringFeltId)
                {
                    // Felt grades only when redusertFelt is false. With a reduced field, or with
                    // any other rangering id, infoOpprFinText and rankingPoints stay as they were.
                    if (!redusertFelt)
                    {
                        res.infoOpprFinText = "C";
                        // A totsum above rankingBasefelt gets no grade and zero ranking points. A
                        // totsum equal to the base still reaches the percentage branch and scores
                        // 100.
                        if (res.totsum > rankingBasefelt)
                        {
                            res.rankingPoints = 0;
                            res.infoOpprFinText = string.Empty;
                        }
                        else
                        {
                            // Felt grades test a percentage of the base instead of the raw sum.
                            // totsum 45 on base 50 gives 45*100/50 = 90.0, which with klasseb 80
                            // and klassea 90 yields A; 44 gives 88.0 and B. The limits are tested
                            // against the untruncated percentage, not against the value stored in
                            // rankingPoints.
                            double pointsPercent = calculateFeltRankPoints(res.totsum, rankingBasefelt);
                            res.rankingPoints = Util.Util.TruncateDouble(pointsPercent, 1);
                            if (pointsPercent >= ovelse.klasseb && pointsPercent < ovelse.klassea)
                            {
                                res.infoOpprFinText = "B";
                            }
                            else if (pointsPercent >= ovelse.klassea)
                            {
                                res.infoOpprFinText = "A";
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                sendErrorMsg("NorveRo.CalcCmn:getKlasseOppr: " + ex.ToString());
            }
        }

        //Omskytinger
        public bool checkOmsk(List<ResultatViewRang> resultat, int resCount, bool nm)
        {
            try
            {
                // When the list is shorter than resCount, the window is cut to Count - 1 rows; 5
                // results with resCount 8 give Take(4). A list at least resCount long keeps
                // resCount as given. An empty list gives -1, which Take treats as zero rows.
                if (resultat.Count < (resCount)) { resCount = resultat.Count - 1; }
                // The list must already be in ranking order, because Take picks the window by
                // position. nm mode skips utenlStatsb rows both as window rows and in the tie
                // count, so a domestic row tied only with a utenlStatsb row is not flagged.
                if (nm)
                {
                    // Every completed row sharing the totsum of one of the first resCount
                    // completed rows is flagged for a shoot-off, but only if at least two rows
                    // have that sum. Sums 100, 98, 98, 97 with resCount 2 flag both 98 rows, while
                    // 100 stays unflagged because it is unique. Flags are only ever set here,
                    // never cleared.
                    foreach (var row in resultat.Where(p => p.statcomplete && !p.utenlStatsb).Take(resCount))
                        foreach (var add in resultat.Where(p => p.totsum == row.totsum && !p.omskyting && p.statcomplete && resultat.Count(l => l.totsum == p.totsum && l.utenlStatsb == false) > 1 && !p.utenlStatsb))
                        {
                            add.omskyting = true;
                        }
                }
                else
                {
                    // Outside nm the tie count covers every row in the list, completed or not. A
                    // completed row tied only with an incomplete row is therefore still flagged.
                    foreach (var row in resultat.Where(p => p.statcomplete).Take(resCount))
                        foreach (var add in resultat.Where(p => p.totsum == row.totsum && !p.omskyting && p.statcomplete && resultat.Count(l => l.totsum == p.totsum) > 1))
                        {
                            add.omskyting = true;
                        }
                }
                
                return true;
            }
            catch (Exception ex)
            {
                sendErrorMsg("NorveRo.CalcCmn:checkOmsk: " + ex.ToString());
                return false;
            }
        }

        //Premier
        public bool calculatePrize(List<ResultatViewRang> resultat, int premieAndel)
        {
            try
            {
                // Amounts from CalcPremie.getPremier are handed out by position: the p-th amount
                // goes to the p-th row. The list must therefore already be in final placement
                // order. If there are more amounts than rows, ElementAt throws, and the method
                // reports the error and returns false.
                List<int> premier = CalcPremie.getPremier(resultat.Count, premieAndel);
                for (int p = 0; p < premier.Count; p++)
                {
                    resultat.ElementAt(p).premie = premier[p];
                }

                // Rows with the same plasseringVal are tied. GroupBy keeps groups in order of
                // first appearance and rows in list order. Rows with value 0, which are unplaced
                // in nm mode, form one group of their own.
                List<List<ResultatViewRang>> sortedResultat = resultat.GroupBy(p => p.plasseringVal).Select(gd => gd.ToList()).ToList();

                foreach (List<ResultatViewRang> sres in sortedResultat.ToList())
                {
                    // A tied group holding any prize money shares it evenly, rounded half away
                    // from zero. Two rows tied for second holding 300 and 200 each get 250. Three
                    // rows holding 100, 100 and 0 get 200/3 = 66.67, rounded to 67, so the shared
                    // total can differ slightly from the original sum. Groups summing to zero and
                    // single-row groups keep their own amounts.
                    if (sres.Count > 1)
                    {
                        int premieSum = sres.Sum(p => p.premie);
                        if (premieSum > 0)
                        {
                            int premieVal = (int)Math.Round((double)premieSum / (double)sres.Count, MidpointRounding.AwayFromZero);
                            foreach (ResultatViewRang s in sres)
                            {
                                s.premie = premieVal;
                            }
                        }
                    }
                }
                return true;
            }
            catch (Exception ex)
            {
                sendErrorMsg("NorveRo.CalcCmn:calculatePrize: " + ex.ToString());
                return false;
            }
        }

        public bool calculatePrizeNm(List<ResultatViewRang> resultat, int premieAndel, int rangeringId)
        {
            try
            {
                // The list is re-sorted without nm, so utenlStatsb rows also take places and the
                // first pass deals amounts across the whole field. The reassignment changes only
                // this local list: the caller's list keeps its order, but the row objects'
                // placement and premie fields are updated. An unknown rangeringId makes sortRes
                // return null, the next line throws, and the method returns false.
                resultat = sortRes(resultat, rangeringId, false);

                List<int> premier = CalcPremie.getPremier(resultat.Count, premieAndel);
                for (int p = 0; p < premier.Count; p++)
                {
                    resultat.ElementAt(p).premie = premier[p];
                }
                // Every utenlStatsb prize winner keeps its amount, and that amount is removed from
                // the pool. Domestic winners are reset to 0 so the remaining pool can be dealt to
                // domestic rows only. Remove drops the first equal value, so with duplicate
                // amounts the pool still shrinks by exactly one entry per utenlStatsb winner.
                foreach (ResultatViewRang res in resultat.Where(p => p.premie > 0))
                {
                    if (res.utenlStatsb)
                    { premier.Remove(res.premie); }
                    else
                    { res.premie = 0; }
                }

                // Rows are ranked again with the mest ordering (nm false, finalister 0), and
                // domestic rows take the leftover amounts in that order. Order D1, F, D2 with
                // amounts 500, 300, 200 leaves F with 300 and gives D1 500 and D2 200. If the pool
                // holds more amounts than there are domestic rows, ElementAt throws and the method
                // returns false.
                resultat = sortResMest(resultat, false, 0, rangeringId);
                for (int p = 0; p < premier.Count; p++)
                {
                    resultat.Where(px => !px.utenlStatsb).ElementAt(p).premie = premier[p];
                }

                // Ties are averaged as in calculatePrize, using the plasseringVal that sortResMest
                // set with nm false. A utenlStatsb row can therefore share a tied group, and its
                // averaged amount, with domestic rows.
                List<List<ResultatViewRang>> sortedResultat = resultat.GroupBy(p => p.plasseringVal).Select(gd => gd.ToList()).ToList();

                foreach (List<ResultatViewRang> sres in sortedResultat.ToList())
                {
                    if (sres.Count > 1)
                    {
                        int premieSum = sres.Sum(p => p.premie);
                        if (premieSum > 0)
                        {
                            int premieVal = (int)Math.Round((double)premieSum / (double)sres.Count, MidpointRounding.AwayFromZero);
                            foreach (ResultatViewRang s in sres)
                            {
                                s.premie = premieVal;
                            }
                        }
                    }
                }
                return true;
            }
            catch (Exception ex)
            {
                sendErrorMsg("NorveRo.CalcCmn:calculatePrizeNm: " + ex.ToString());
                return false;
            }
        }

        public bool calculateBestemPrize(List<ResultatViewRang> resultat, int bestemPremie)
        {
            try
            {
                // All rows placed first share a pot of bestemPremie times the total number of
                // rows, unplaced rows included. With bestemPremie 20, 15 rows and two rows tied at
                // place 1, each gets 300/2 = 150, rounded half away from zero. Rows at other
                // places keep their bestemPremie, and if no row has plasseringVal 1 nothing is
                // written.
                List<ResultatViewRang> twoCountTotPrize = resultat.Where(p => p.plasseringVal == 1).ToList();

                foreach (ResultatViewRang rowPr in twoCountTotPrize)
                {
                    rowPr.bestemPremie = (int)Math.Round((double)(bestemPremie * resultat.Count) / (double)twoCountTotPrize.Count, MidpointRounding.AwayFromZero);
                }
                return true;
            }
            catch (Exception ex)
            {
                sendErrorMsg("NorveRo.CalcCmn:calculateBestemPrize: " + ex.ToString());
                return false;
            }
        }

        //Rankingpoeng
        public double calculateFeltRankPoints(int points, int rankingBasefelt)
        {
            try
            {
                // The multiplication is done in int before the double division, so 45 points on
                // base 50 give 4500/50.0 = 90.0 with the fraction kept. A base of 0 does not
                // throw, because the division is floating-point: it gives positive infinity for
                // positive points and NaN for 0 points, and the catch is not reached.
                return (points * 100) / (double)rankingBasefelt;
            }
            catch (Exception ex)
            {
                sendErrorMsg("NorveRo.CalcCmn:calculateFeltRankPoints: " + ex.ToString());
                return 0;
            }
        }

        //Resultat
        public List<ResultatViewRang> filterKlasse(List<ResultatViewRang> resultat, int klasseId)
        {
            try
            {
                // Returns a new list that holds the same row objects. Later placement or prize
                // writes through the filtered list therefore also show in the original list.
                return resultat.Where(p => p.klasseId == klasseId).ToList();
            }
            catch (Exception ex)
            {
                sendErrorMsg("NorveRo.CalcCmn:filterKlasse: " + ex.ToString());
                return new List<ResultatViewRang>();
            }
        }

        public List<ResultatViewRang> filterMklasse(List<ResultatViewRang> resultat, int mKlasseId)
        {
            try
            {
                // Works like filterKlasse but matches mKlasseId; an id with no match gives an
                // empty list, not null.
                return resultat.Where(p => p.mKlasseId == mKlasseId).ToList();
            }
            catch (Exception ex)
            {
                sendErrorMsg("NorveRo.CalcCmn:filterMklasse: " + ex.ToString());
                return new List<ResultatViewRang>();
            }
        }

        public List<ResultatViewRang> aggregateLag(List<ResultatViewRang> resultat, int mKlasseId)
        {
            try
            {
                // Builds one new row per lagId from the rows of the given mKlasseId, summing
                // totsum, totinnertreff, the sixteen series sums and the sixteen ix counts; every
                // other field of the new row keeps its default. Two members of lagId 3 with totsum
                // 280 and 275 give one row with totsum 555. The order matches sortLagFelt without
                // the status keys, but no placement is set, so sortLag still has to rank the
                // result.
                return resultat.Where(p => p.mKlasseId == mKlasseId).GroupBy(p => p.lagId)
                    .Select(g => new ResultatViewRang
                    {
                        lagId = g.Key,
                        plassering = string.Empty,
                        omskyting = false,
                        totsum = g.Sum(x => x.totsum),
                        totinnertreff = g.Sum(x => x.totinnertreff),
                        sumr1 = g.Sum(x => x.sumr1),
                        sumr2 = g.Sum(x => x.sumr2),
                        sumr3 = g.Sum(x => x.sumr3),
                        sumr4 = g.Sum(x => x.sumr4),
                        sumr5 = g.Sum(x => x.sumr5),
                        sumr6 = g.Sum(x => x.sumr6),
                        sumr7 = g.Sum(x => x.sumr7),
                        sumr8 = g.Sum(x => x.sumr8),
                        sumr9 = g.Sum(x => x.sumr9),
                        sumr10 = g.Sum(x => x.sumr10),
                        sumr11 = g.Sum(x => x.sumr11),
                        sumr12 = g.Sum(x => x.sumr12),
                        sumr13 = g.Sum(x => x.sumr13),
                        sumr14 = g.Sum(x => x.sumr14),
                        sumr15 = g.Sum(x => x.sumr15),
                        sumr16 = g.Sum(x => x.sumr16),
                        ix1 = g.Sum(x => x.ix1),
                        ix2 = g.Sum(x => x.ix2),
                        ix3 = g.Sum(x => x.ix3),
                        ix4 = g.Sum(x => x.ix4),
                        ix5 = g.Sum(x => x.ix5),
                        ix6 = g.Sum(x => x.ix6),
                        ix7 = g.Sum(x => x.ix7),
                        ix8 = g.Sum(x => x.ix8),
                        ix9 = g.Sum(x => x.ix9),
                        ix10 = g.Sum(x => x.ix10),
                        ix11 = g.Sum(x => x.ix11),
                        ix12 = g.Sum(x => x.ix12),
                        ix13 = g.Sum(x => x.ix13),
                        ix14 = g.Sum(x => x.ix14),
                        ix15 = g.Sum(x => x.ix15),
                        ix16 = g.Sum(x => x.ix16),
                    }).OrderByDescending(p => p.totsum).ThenByDescending(p => p.totinnertreff).ThenByDescending(p => p.sumr16).ThenByDescending(p => p.sumr15).ThenByDescending(p => p.sumr14).ThenByDescending(p => p.sumr13).ThenByDescending(p => p.sumr12).ThenByDescending(p => p.sumr11).ThenByDescending(p => p.sumr10)
                    .ThenByDescending(p => p.sumr9).ThenByDescending(p => p.sumr8).ThenByDescending(p => p.sumr7).ThenByDescending(p => p.sumr6).ThenByDescending(p => p.sumr5).ThenByDescending(p => p.sumr4).ThenByDescending(p => p.sumr3).ThenByDescending(p => p.sumr2).ThenByDescending(p => p.sumr1)
                    .ThenByDescending(p => p.ix16).ThenByDescending(p => p.ix15).ThenByDescending(p => p.ix14).ThenByDescending(p => p.ix13).ThenByDescending(p => p.ix12).ThenByDescending(p => p.ix11).ThenByDescending(p => p.ix10).ThenByDescending(p => p.ix9).ThenByDescending(p => p.ix8).ThenByDescending(p => p.ix7)
                    .ThenByDescending(p => p.ix6).ThenByDescending(p => p.ix5).ThenByDescending(p => p.ix4).ThenByDescending(p => p.ix3).ThenByDescending(p => p.ix2).ThenByDescending(p => p.ix1)
                    .ToList();
                
            }
            catch (Exception ex)
            {
                sendErrorMsg("NorveRo.CalcCmn:aggregateLag: " + ex.ToString());
                return new List<ResultatViewRang>();
            }
        }

        //Sort
        public List<ResultatViewRang> sortLag(List<ResultatViewRang> resultat, int rangId, bool nm)
        {
            try
            {
                // Dispatches on the rangering id. Any other id returns null rather than an empty
                // list.
                if (rangId == Globals.RangeringBaneId)
                {
                    return sortLagBane(resultat, nm);
                }
                else if (rangId == Globals.RangeringFeltId)
                {
                    return sortLagFelt(resultat, nm);
                }
                else if (rangId == Globals.RangeringLuftId)
                {
                    return sortLagLuft(resultat, nm);
                }

                return null;
            }
            catch (Exception ex)
            {
                sendErrorMsg("NorveRo.CalcCmn:sortLag: " + ex.ToString());
                return new List<ResultatViewRang>();
            }
        }

        private List<ResultatViewRang> sortLagFelt(List<ResultatViewRang> resultat, bool nm)
        {
            try
            {
                // Team rows with statincomplete set are dropped. The rest are sorted by statdsq,
                // statdns and statdnf ascending, then by totsum, totinnertreff, series 16 down to
                // 1 and ix 16 down to 1, all descending. The group key joins the same fields with
                // colons, so rows share a group, and a place, only when every sort field is equal.
                // GroupBy keeps the sorted order of groups and of rows within them.
                List<List<ResultatViewRang>> sortedLag = resultat.Where(p => !p.statincomplete).OrderBy(p => p.statdsq).ThenBy(p => p.statdns).ThenBy(p => p.statdnf).ThenByDescending(p => p.totsum).ThenByDescending(p => p.totinnertreff).ThenByDescending(p => p.sumr16).ThenByDescending(p => p.sumr15).ThenByDescending(p => p.sumr14).ThenByDescending(p => p.sumr13).ThenByDescending(p => p.sumr12).ThenByDescending(p => p.sumr11).ThenByDescending(p => p.sumr10)
                    .ThenByDescending(p => p.sumr9).ThenByDescending(p => p.sumr8).ThenByDescending(p => p.sumr7).ThenByDescending(p => p.sumr6).ThenByDescending(p => p.sumr5).ThenByDescending(p => p.sumr4).ThenByDescending(p => p.sumr3).ThenByDescending(p => p.sumr2).ThenByDescending(p => p.sumr1)
                    .ThenByDescending(p => p.ix16).ThenByDescending(p => p.ix15).ThenByDescending(p => p.ix14).ThenByDescending(p => p.ix13).ThenByDescending(p => p.ix12).ThenByDescending(p => p.ix11).ThenByDescending(p => p.ix10).ThenByDescending(p => p.ix9).ThenByDescending(p => p.ix8).ThenByDescending(p => p.ix7)
                    .ThenByDescending(p => p.ix6).ThenByDescending(p => p.ix5).ThenByDescending(p => p.ix4).ThenByDescending(p => p.ix3).ThenByDescending(p => p.ix2).ThenByDescending(p => p.ix1)
                    .GroupBy(p => string.
                Format("{0}:{1}:{2}:{3}:{4}:", p.statdsq, p.statdns, p.statdnf, p.totsum, p.totinnertreff) +
                        string.Format("{0}:{1}:{2}:{3}:{4}:{5}:", p.sumr16, p.sumr15, p.sumr14, p.sumr13, p.sumr12, p.sumr11) +
                        string.Format("{0}:{1}:{2}:{3}:{4}:{5}:{6}:{7}:{8}:{9}:", p.sumr10, p.sumr9, p.sumr8, p.sumr7, p.sumr6, p.sumr5, p.sumr4, p.sumr3, p.sumr2, p.sumr1) +
                        string.Format("{0}:{1}:{2}:{3}:{4}:{5}:", p.ix16, p.ix15, p.ix14, p.ix13, p.ix12, p.ix11) +
                        string.Format("{0}:{1}:{2}:{3}:{4}:{5}:{6}:{7}:{8}:{9}", p.ix10, p.ix9, p.ix8, p.ix7, p.ix6, p.ix5, p.ix4, p.ix3, p.ix2, p.ix1)
                    ).Select(gd => gd.ToList()).ToList();
                // setPlacement starts at place 1 and flattens the groups into one list with
                // competition-style places.
                return setPlacement(sortedLag, nm);
            }
            catch (Exception ex)
            {
                sendErrorMsg("NorveRo.CalcCmn:sortLagFelt: " + ex.ToString());
                return new List<ResultatViewRang>();
            }
        }

        private List<ResultatViewRang> sortLagBane(List<ResultatViewRang> resultat, bool nm)
        {
            try
            {
                // Same as sortLagFelt, but only series 10 down to 1 count and no ix values. A
                // difference in sumr11 to sumr16 or in any ix value neither orders nor separates
                // Bane team rows.
                List<List<ResultatViewRang>> sortedLag = resultat.Where(p => !p.statincomplete).OrderBy(p => p.statdsq).ThenBy(p => p.statdns).ThenBy(p => p.statdnf).ThenByDescending(p => p.totsum).ThenByDescending(p => p.totinnertreff).ThenByDescending(p => p.sumr10).ThenByDescending(p => p.sumr9).ThenByDescending(p => p.sumr8).ThenByDescending(p => p.sumr7).ThenByDescending(p => p.sumr6).ThenByDescending(p => p.sumr5).ThenByDescending(p => p.sumr4).ThenByDescending(p => p.sumr3).ThenByDescending(p => p.sumr2).ThenByDescending(p => p.sumr1)
                    .GroupBy(p => string.
                Format("{0}:{1}:{2}:{3}:{4}:", p.statdsq, p.statdns, p.statdnf, p.totsum, p.totinnertreff) +
                        string.Format("{0}:{1}:{2}:{3}:{4}:{5}:{6}:{7}:{8}:{9}", p.sumr10, p.sumr9, p.sumr8, p.sumr7, p.sumr6, p.sumr5, p.sumr4, p.sumr3, p.sumr2, p.sumr1)
                    ).Select(gd => gd.ToList()).ToList();
                return setPlacement(sortedLag, nm);
            }
            catch (Exception ex)
            {
                sendErrorMsg("NorveRo.CalcCmn:sortLagBane: " + ex.ToString());
                return new List<ResultatViewRang>();
            }
        }

        private List<ResultatViewRang> sortLagLuft(List<ResultatViewRang> resultat, bool nm)
        {
            try
            {
                // Luft teams leave out totinnertreff in both the order and the key. Two teams
                // equal on status, totsum and series 10 to 1 share a place even if their inner
                // hits differ.
                List<List<ResultatViewRang>> sortedLag = resultat.Where(p => !p.statincomplete).OrderBy(p => p.statdsq).ThenBy(p => p.statdns).ThenBy(p => p.statdnf).ThenByDescending(p => p.totsum).ThenByDescending(p => p.sumr10).ThenByDescending(p => p.sumr9).ThenByDescending(p => p.sumr8).ThenByDescending(p => p.sumr7).ThenByDescending(p => p.sumr6).ThenByDescending(p => p.sumr5).ThenByDescending(p => p.sumr4).ThenByDescending(p => p.sumr3).ThenByDescending(p => p.sumr2).ThenByDescending(p => p.sumr1)
                    .GroupBy(p => string.
                Format("{0}:{1}:{2}:{3}:", p.statdsq, p.statdns, p.statdnf, p.totsum) +
                        string.Format("{0}:{1}:{2}:{3}:{4}:{5}:{6}:{7}:{8}:{9}", p.sumr10, p.sumr9, p.sumr8, p.sumr7, p.sumr6, p.sumr5, p.sumr4, p.sumr3, p.sumr2, p.sumr1)
                    ).Select(gd => gd.ToList()).ToList();
                return setPlacement(sortedLag, nm);
            }
            catch (Exception ex)
            {
                sendErrorMsg("NorveRo.CalcCmn:sortLagLuft: " + ex.ToString());
                return new List<ResultatViewRang>();
            }
        }

        public List<ResultatViewRang> sortResNoRang(List<ResultatViewRang> resultat)
        {
            try
            {
                // Clears the displayed placement on every row, then orders by enavn and fnavn with
                // the nb-NO comparer and by klubbNavn with the default comparer. plasseringVal is
                // left as it was, so code reading it still sees any earlier ranking.
                resultat.ForEach(p => p.plassering = string.Empty);
                return resultat.OrderBy(p => p.enavn, strCompareNo).ThenBy(p => p.fnavn, strCompareNo).ThenBy(p => p.klubbNavn).ToList();
            }
            catch (Exception ex)
            {
                sendErrorMsg("NorveRo.CalcCmn:sortResNoRang: " + ex.ToString());
                return new List<ResultatViewRang>();
            }
        }

        public List<ResultatViewLag> sortLagDelt(List<ResultatViewLag> lagDelt, int lagId)
        {
            try
            {
                // Picks the members of one team and orders them by totsum, totOmskyting and
                // totinnertreff, all descending, then by name. No placement is set, and the
                // returned list holds the same row objects.
                return lagDelt.Where(p => p.lagId == lagId).OrderByDescending(p => p.totsum).ThenByDescending(p => p.totOmskyting).ThenByDescending(p => p.totinnertreff).ThenBy(p => p.enavn, strCompareNo).ThenBy(p => p.fnavn, strCompareNo).ToList();
            }
            catch (Exception ex)
            {
                sendErrorMsg("NorveRo.CalcCmn:sortLagDelt: " + ex.ToString());
                return new List<ResultatViewLag>();
            }
        }

        public List<ResultatViewRang> sortRes(List<ResultatViewRang> resultat, int rangId, bool nm)
        {
            try
            {
                // Same dispatch as sortLag but for individual rows, with no statincomplete filter;
                // an unknown id returns null.
                if (rangId == Globals.RangeringBaneId)
                {
                    return sortResBane(resultat, nm);
                }
                else if (rangId == Globals.RangeringFeltId)
                {
                    return sortResFelt(resultat, nm);
                }
                else if (rangId == Globals.RangeringLuftId)
                {
                    return sortResLuft(resultat, nm);
                }

                return null;
            }
            catch (Exception ex)
            {
                sendErrorMsg("NorveRo.CalcCmn:sortRes: " + ex.ToString());
                return new List<ResultatViewRang>();
            }
        }

        private List<ResultatViewRang> sortResFelt(List<ResultatViewRang> resultat, bool nm)
        {
            try
            {
                // Uses the sortLagFelt chain, then enavn and fnavn. The names affect display order
                // only: they are not in the group key, so equal scorers still share one place and
                // are listed alphabetically within it. Rows with statincomplete are kept and
                // ranked like any other.
                List<List<ResultatViewRang>> sortedRes = resultat.OrderBy(p => p.statdsq).ThenBy(p => p.statdns).ThenBy(p => p.statdnf).ThenByDescending(p => p.totsum).ThenByDescending(p => p.totinnertreff).ThenByDescending(p => p.sumr16).ThenByDescending(p => p.sumr15).ThenByDescending(p => p.sumr14).ThenByDescending(p => p.sumr13).ThenByDescending(p => p.sumr12).ThenByDescending(p => p.sumr11).ThenByDescending(p => p.sumr10)
                    .ThenByDescending(p => p.sumr9).ThenByDescending(p => p.sumr8).ThenByDescending(p => p.sumr7).ThenByDescending(p => p.sumr6).ThenByDescending(p => p.sumr5).ThenByDescending(p => p.sumr4).ThenByDescending(p => p.sumr3).ThenByDescending(p => p.sumr2).ThenByDescending(p => p.sumr1)
                    .ThenByDescending(p => p.ix16).ThenByDescending(p => p.ix15).ThenByDescending(p => p.ix14).ThenByDescending(p => p.ix13).ThenByDescending(p => p.ix12).ThenByDescending(p => p.ix11).ThenByDescending(p => p.ix10).ThenByDescending(p => p.ix9).ThenByDescending(p => p.ix8).ThenByDescending(p => p.ix7)
                    .ThenByDescending(p => p.ix6).ThenByDescending(p => p.ix5).ThenByDescending(p => p.ix4).ThenByDescending(p => p.ix3).ThenByDescending(p => p.ix2).ThenByDescending(p => p.ix1).ThenBy(p => p.enavn, strCompareNo).ThenBy(p => p.fnavn, strCompareNo)
                    .GroupBy(p => string.
                Format("{0}:{1}:{2}:{3}:{4}:", p.statdsq, p.statdns, p.statdnf, p.totsum, p.totinnertreff) +
                        string.Format("{0}:{1}:{2}:{3}:{4}:{5}:", p.sumr16, p.sumr15, p.sumr14, p.sumr13, p.sumr12, p.sumr11) +
                        string.Format("{0}:{1}:{2}:{3}:{4}:{5}:{6}:{7}:{8}:{9}:", p.sumr10, p.sumr9, p.sumr8, p.sumr7, p.sumr6, p.sumr5, p.sumr4, p.sumr3, p.sumr2, p.sumr1) +
                        string.Format("{0}:{1}:{2}:{3}:{4}:{5}:", p.ix16, p.ix15, p.ix14, p.ix13, p.ix12, p.ix11) +
                        string.Format("{0}:{1}:{2}:{3}:{4}:{5}:{6}:{7}:{8}:{9}", p.ix10, p.ix9, p.ix8, p.ix7, p.ix6, p.ix5, p.ix4, p.ix3, p.ix2, p.ix1)
                    ).Select(gd => gd.ToList()).ToList();
                return setPlacement(sortedRes, nm);
            }
            catch (Exception ex)
            {
                sendErrorMsg("NorveRo.CalcCmn:sortResFelt: " + ex.ToString());
                return new List<ResultatViewRang>();
            }
        }

        private List<ResultatViewRang> sortResBane(List<ResultatViewRang> resultat, bool nm)
        {
            try
            {
                // Bane adds perTreffRangStr after series 1, both to the order (default string
                // comparer, ascending) and to the key. Rows equal on totals and series but
                // different in perTreffRangStr therefore get separate places.
                List<List<ResultatViewRang>> sortedRes = resultat.OrderBy(p => p.statdsq).ThenBy(p => p.statdns).ThenBy(p => p.statdnf).ThenByDescending(p => p.totsum).ThenByDescending(p => p.totinnertreff).ThenByDescending(p => p.sumr10).ThenByDescending(p => p.sumr9).ThenByDescending(p => p.sumr8).ThenByDescending(p => p.sumr7).ThenByDescending(p => p.sumr6).ThenByDescending(p => p.sumr5).ThenByDescending(p => p.sumr4).ThenByDescending(p => p.sumr3).ThenByDescending(p => p.sumr2).ThenByDescending(p => p.sumr1)
                    .ThenBy(p => p.perTreffRangStr).ThenBy(p => p.enavn, strCompareNo).ThenBy(p => p.fnavn, strCompareNo)
                    .GroupBy(p => string.
                Format("{0}:{1}:{2}:{3}:{4}:", p.statdsq, p.statdns, p.statdnf, p.totsum, p.totinnertreff) +
                        string.Format("{0}:{1}:{2}:{3}:{4}:{5}:{6}:{7}:{8}:{9}:{10}", p.sumr10, p.sumr9, p.sumr8, p.sumr7, p.sumr6, p.sumr5, p.sumr4, p.sumr3, p.sumr2, p.sumr1, p.perTreffRangStr)
                    ).Select(gd => gd.ToList()).ToList();
                return setPlacement(sortedRes, nm);
            }
            catch (Exception ex)
            {
                sendErrorMsg("NorveRo.CalcCmn:sortResBane: " + ex.ToString());
                return new List<ResultatViewRang>();
            }
        }

        private List<ResultatViewRang> sortResLuft(List<ResultatViewRang> resultat, bool nm)
        {
            try
            {
                // Luft ranks totOmskyting right after totsum and ignores totinnertreff. Because
                // the shoot-off total is in the key, a higher totOmskyting splits an otherwise
                // equal totsum into two places.
                List<List<ResultatViewRang>> sortedRes = resultat.OrderBy(p => p.statdsq).ThenBy(p => p.statdns).ThenBy(p => p.statdnf).ThenByDescending(p => p.totsum).ThenByDescending(p => p.totOmskyting).ThenByDescending(p => p.sumr10).ThenByDescending(p => p.sumr9).ThenByDescending(p => p.sumr8).ThenByDescending(p => p.sumr7).ThenByDescending(p => p.sumr6).ThenByDescending(p => p.sumr5).ThenByDescending(p => p.sumr4).ThenByDescending(p => p.sumr3).ThenByDescending(p => p.sumr2).ThenByDescending(p => p.sumr1)
                    .ThenBy(p => p.enavn, strCompareNo).ThenBy(p => p.fnavn, strCompareNo)
                    .GroupBy(p => string.
                Format("{0}:{1}:{2}:{3}:{4}:", p.statdsq, p.statdns, p.statdnf, p.totsum, p.totOmskyting) +
                        string.Format("{0}:{1}:{2}:{3}:{4}:{5}:{6}:{7}:{8}:{9}", p.sumr10, p.sumr9, p.sumr8, p.sumr7, p.sumr6, p.sumr5, p.sumr4, p.sumr3, p.sumr2, p.sumr1)
                    ).Select(gd => gd.ToList()).ToList();
                return setPlacement(sortedRes, nm);
            }
            catch (Exception ex)
            {
                sendErrorMsg("NorveRo.CalcCmn:sortResLuft: " + ex.ToString());
                return new List<ResultatViewRang>();
            }
        }

        public List<ResultatViewRang> sortResMest(List<ResultatViewRang> resultat, bool nm, int finalister, int rangId)
        {
            try
            {
                // finalister is used only for Bane; Felt and Luft ignore it. An unknown id returns
                // null.
                if (rangId == Globals.RangeringBaneId)
                {
                    return sortResMestBane(resultat, nm, finalister);
                }
                else if (rangId == Globals.RangeringFeltId)
                {
                    return sortResMestFelt(resultat, nm);
                }
                else if (rangId == Globals.RangeringLuftId)
                {
                    return sortResMestLuft(resultat, nm);
                }

                return null;
            }
            catch (Exception ex)
            {
                sendErrorMsg("NorveRo.CalcCmn:sortResMest: " + ex.ToString());
                return new List<ResultatViewRang>();
            }
        }

        private List<ResultatViewRang> sortResMestFelt(List<ResultatViewRang> resultat, bool nm)
        {
            try
            {
                // Differs from sortResFelt only by totOmskyting, which sits after totsum and
                // before totinnertreff in both the order and the key.
                List<List<ResultatViewRang>> sortedRes = resultat.OrderBy(p => p.statdsq).ThenBy(p => p.statdns).ThenBy(p => p.statdnf).ThenByDescending(p => p.totsum).ThenByDescending(p => p.totOmskyting).ThenByDescending(p => p.totinnertreff).ThenByDescending(p => p.sumr16).ThenByDescending(p => p.sumr15).ThenByDescending(p => p.sumr14).ThenByDescending(p => p.sumr13).ThenByDescending(p => p.sumr12).ThenByDescending(p => p.sumr11).ThenByDescending(p => p.sumr10)
                    .ThenByDescending(p => p.sumr9).ThenByDescending(p => p.sumr8).ThenByDescending(p => p.sumr7).ThenByDescending(p => p.sumr6).ThenByDescending(p => p.sumr5).ThenByDescending(p => p.sumr4).ThenByDescending(p => p.sumr3).ThenByDescending(p => p.sumr2).ThenByDescending(p => p.sumr1)
                    .ThenByDescending(p => p.ix16).ThenByDescending(p => p.ix15).ThenByDescending(p => p.ix14).ThenByDescending(p => p.ix13).ThenByDescending(p => p.ix12).ThenByDescending(p => p.ix11).ThenByDescending(p => p.ix10).ThenByDescending(p => p.ix9).ThenByDescending(p => p.ix8).ThenByDescending(p => p.ix7)
                    .ThenByDescending(p => p.ix6).ThenByDescending(p => p.ix5).ThenByDescending(p => p.ix4).ThenByDescending(p => p.ix3).ThenByDescending(p => p.ix2).ThenByDescending(p => p.ix1).ThenBy(p => p.enavn, strCompareNo).ThenBy(p => p.fnavn, strCompareNo)
                    .GroupBy(p => string.
                Format("{0}:{1}:{2}:{3}:{4}:{5}:", p.statdsq, p.statdns, p.statdnf, p.totsum, p.totOmskyting, p.totinnertreff) +
                        string.Format("{0}:{1}:{2}:{3}:{4}:{5}:", p.sumr16, p.sumr15, p.sumr14, p.sumr13, p.sumr12, p.sumr11) +
                        string.Format("{0}:{1}:{2}:{3}:{4}:{5}:{6}:{7}:{8}:{9}:", p.sumr10, p.sumr9, p.sumr8, p.sumr7, p.sumr6, p.sumr5, p.sumr4, p.sumr3, p.sumr2, p.sumr1) +
                        string.Format("{0}:{1}:{2}:{3}:{4}:{5}:", p.ix16, p.ix15, p.ix14, p.ix13, p.ix12, p.ix11) +
                        string.Format("{0}:{1}:{2}:{3}:{4}:{5}:{6}:{7}:{8}:{9}", p.ix10, p.ix9, p.ix8, p.ix7, p.ix6, p.ix5, p.ix4, p.ix3, p.ix2, p.ix1)
                    ).Select(gd => gd.ToList()).ToList();
                return setPlacement(sortedRes, nm);
            }
            catch (Exception ex)
            {
                sendErrorMsg("NorveRo.CalcCmn:sortResMestFelt: " + ex.ToString());
                return new List<ResultatViewRang>();
            }
        }

        private List<ResultatViewRang> sortResMestBane(List<ResultatViewRang> resultat, bool nm, int finalister)
        {
            try
            {
                List<ResultatViewRang> sortResultat = new List<ResultatViewRang>();
                // The final branch runs only in nm mode with a positive finalister count;
                // otherwise the else branch ranks everyone in one pass.
                if (nm && finalister > 0)
                {
                    // A first Bane ranking without totOmskyting. It is used only to choose the
                    // finalists and, later, to supply the remaining rows.
                    List<ResultatViewRang> sortStart = resultat.OrderBy(p => p.statdsq).ThenBy(p => p.statdns).ThenBy(p => p.statdnf).ThenByDescending(p => p.totsum).ThenByDescending(p => p.totinnertreff).ThenByDescending(p => p.sumr10).ThenByDescending(p => p.sumr9).ThenByDescending(p => p.sumr8).ThenByDescending(p => p.sumr7).ThenByDescending(p => p.sumr6).ThenByDescending(p => p.sumr5).ThenByDescending(p => p.sumr4).ThenByDescending(p => p.sumr3).ThenByDescending(p => p.sumr2).ThenByDescending(p => p.sumr1).ThenBy(p => p.perTreffRangStr).ThenBy(p => p.enavn, strCompareNo).ThenBy(p => p.fnavn, strCompareNo).ToList();

                    // The first finalister rows not flagged utenlStatsb become finalists. With
                    // finalister 8 and a utenlStatsb row in fifth place, positions 1 to 4 and 6 to
                    // 9 qualify. They are reordered by totFinale, totOmskyting, totsum and name,
                    // then grouped on totFinale alone to find tied finals.
                    List<List<ResultatViewRang>> sortFinOrig = sortStart.Where(p => !p.utenlStatsb).Take(finalister).ToList().OrderByDescending(p => p.totFinale)
                        .ThenByDescending(p => p.totOmskyting).ThenByDescending(p => p.totsum).ThenBy(p => p.enavn, strCompareNo).ThenBy(p => p.fnavn, strCompareNo)
                        .GroupBy(p => string.Format("{0}", p.totFinale)).Select(gd => gd.ToList()).ToList();

                    List<ResultatViewRang> sortFin = new List<ResultatViewRang>();
                    foreach (List<ResultatViewRang> rwz in sortFinOrig)
                    {
                        // Finalists sharing a totFinale are flagged omskyting; single finalists
                        // are left as they were, so this pass only ever sets the flag.
                        if (rwz.Count > 1)
                        {
                            rwz.ForEach(p => p.omskyting = true);
                        }
                        sortFin.AddRange(rwz);
                    }

                    // Finalists are grouped again on the full key of totFinale, totOmskyting,
                    // totsum, totinnertreff, series 10 to 1 and perTreffRangStr. A shoot-off or
                    // qualification score can therefore still split a tied final total.
                    List<List<ResultatViewRang>> sortFinGroup = sortFin.ToList().OrderByDescending(p => p.totFinale).ThenByDescending(p => p.totOmskyting).ThenByDescending(p => p.totsum).ThenByDescending(p => p.totinnertreff).ThenByDescending(p => p.sumr10).ThenByDescending(p => p.sumr9).ThenByDescending(p => p.sumr8).ThenByDescending(p => p.sumr7).ThenByDescending(p => p.sumr6).ThenByDescending(p => p.sumr5).ThenByDescending(p => p.sumr4).ThenByDescending(p => p.sumr3).ThenByDescending(p => p.sumr2).ThenByDescending(p => p.sumr1)
                        .ThenBy(p => p.perTreffRangStr).ThenBy(p => p.enavn, strCompareNo).ThenBy(p => p.fnavn, strCompareNo)
                        .GroupBy(p => string.
                        Format("{0}:{1}:{2}:{3}:", p.totFinale, p.totOmskyting, p.totsum, p.totinnertreff) +
                        string.Format("{0}:{1}:{2}:{3}:{4}:{5}:{6}:{7}:{8}:{9}:{10}", p.sumr10, p.sumr9, p.sumr8, p.sumr7, p.sumr6, p.sumr5, p.sumr4, p.sumr3, p.sumr2, p.sumr1, p.perTreffRangStr)
                        ).Select(gd => gd.ToList()).ToList();

                    // Finalist places are set here directly, not through setPlacement. Each group
                    // shares a place and the next place skips by the group's size, so groups of 1,
                    // 2 and 1 get places 1, 2, 2 and 4. No finalist is left unplaced, because
                    // utenlStatsb rows were kept out of the final.
                    int place = 1;
                    foreach (List<ResultatViewRang> rw in sortFinGroup)
                    {
                        rw.ForEach(p => p.plassering = place.ToString());
                        rw.ForEach(p => p.plasseringVal = place);
                        sortResultat.AddRange(rw);
                        place += rw.Count;
                    }

                    // Except with the default equality comparer takes the finalists out of
                    // sortStart, and Except also drops duplicate entries. Everyone else,
                    // utenlStatsb rows included, is then ranked by the mest chain with
                    // totOmskyting after totsum.
                    List<List<ResultatViewRang>> sortRestOrig = sortStart.Except(sortResultat).ToList().OrderBy(p => p.statdsq).ThenBy(p => p.statdns).ThenBy(p => p.statdnf).ThenByDescending(p => p.totsum).ThenByDescending(p => p.totOmskyting).ThenByDescending(p => p.totinnertreff).ThenByDescending(p => p.sumr10).ThenByDescending(p => p.sumr9).ThenByDescending(p => p.sumr8).ThenByDescending(p => p.sumr7).ThenByDescending(p => p.sumr6).ThenByDescending(p => p.sumr5).ThenByDescending(p => p.sumr4).ThenByDescending(p => p.sumr3).ThenByDescending(p => p.sumr2).ThenByDescending(p => p.sumr1).ThenBy(p => p.perTreffRangStr).ThenBy(p => p.enavn, strCompareNo).ThenBy(p => p.fnavn, strCompareNo)
                        .GroupBy(p => string.
                            Format("{0}:{1}:{2}:{3}:{4}:{5}:", p.statdsq, p.statdns, p.statdnf, p.totsum, p.totOmskyting, p.totinnertreff) +
                            string.Format("{0}:{1}:{2}:{3}:{4}:{5}:{6}:{7}:{8}:{9}:{10}", p.sumr10, p.sumr9, p.sumr8, p.sumr7, p.sumr6, p.sumr5, p.sumr4, p.sumr3, p.sumr2, p.sumr1, p.perTreffRangStr)
                        ).Select(gd => gd.ToList()).ToList();

                    // Non-finalists are placed from finalister + 1, for example from 9 with 8
                    // finalists, however many finalists were actually found. In nm mode
                    // setPlacement leaves their utenlStatsb rows unplaced.
                    sortResultat.AddRange(setPlacement(finalister + 1, sortRestOrig, nm));


                }
                else
                {
                    // Without a final, one pass uses the mest Bane chain: totOmskyting after
                    // totsum, then totinnertreff, series 10 to 1 and perTreffRangStr. Names only
                    // order rows within a tied group.
                    List<List<ResultatViewRang>> sortListRestRes = resultat.OrderBy(p => p.statdsq).ThenBy(p => p.statdns).ThenBy(p => p.statdnf).ThenByDescending(p => p.totsum).ThenByDescending(p => p.totOmskyting).ThenByDescending(p => p.totinnertreff).ThenByDescending(p => p.sumr10).ThenByDescending(p => p.sumr9).ThenByDescending(p => p.sumr8).ThenByDescending(p => p.sumr7).ThenByDescending(p => p.sumr6).ThenByDescending(p => p.sumr5).ThenByDescending(p => p.sumr4).ThenByDescending(p => p.sumr3).ThenByDescending(p => p.sumr2).ThenByDescending(p => p.sumr1)
                        .ThenBy(p => p.perTreffRangStr).ThenBy(p => p.enavn, strCompareNo).ThenBy(p => p.fnavn, strCompareNo)
                        .GroupBy(p => string.
                        Format("{0}:{1}:{2}:{3}:{4}:{5}:", p.statdsq, p.statdns, p.statdnf, p.totsum, p.totOmskyting, p.totinnertreff) +
                        string.Format("{0}:{1}:{2}:{3}:{4}:{5}:{6}:{7}:{8}:{9}:{10}", p.sumr10, p.sumr9, p.sumr8, p.sumr7, p.sumr6, p.sumr5, p.sumr4, p.sumr3, p.sumr2, p.sumr1, p.perTreffRangStr)
                        ).Select(gd => gd.ToList()).ToList();
                    sortResultat.AddRange(setPlacement(sortListRestRes, nm));

                }

                return sortResultat;
            }
            catch (Exception ex)
            {
                sendErrorMsg("NorveRo.CalcCmn:sortResMestBane: " + ex.ToString());
                return new List<ResultatViewRang>();
            }
        }

        private List<ResultatViewRang> sortResMestLuft(List<ResultatViewRang> resultat, bool nm)
        {
            try
            {
                // Same order and key as sortResLuft, which already ranks totOmskyting after
                // totsum. The nm flag is passed on to setPlacement.
                List<List<ResultatViewRang>> sortedRes = resultat.OrderBy(p => p.statdsq).ThenBy(p => p.statdns).ThenBy(p => p.statdnf).ThenByDescending(p => p.totsum).ThenByDescending(p => p.totOmskyting).ThenByDescending(p => p.sumr10).ThenByDescending(p => p.sumr9).ThenByDescending(p => p.sumr8).ThenByDescending(p => p.sumr7).ThenByDescending(p => p.sumr6).ThenByDescending(p => p.sumr5).ThenByDescending(p => p.sumr4).ThenByDescending(p => p.sumr3).ThenByDescending(p => p.sumr2).ThenByDescending(p => p.sumr1)
                    .ThenBy(p => p.enavn, strCompareNo).ThenBy(p => p.fnavn, strCompareNo)
                    .GroupBy(p => string.
                Format("{0}:{1}:{2}:{3}:{4}:", p.statdsq, p.statdns, p.statdnf, p.totsum, p.totOmskyting) +
                        string.Format("{0}:{1}:{2}:{3}:{4}:{5}:{6}:{7}:{8}:{9}", p.sumr10, p.sumr9, p.sumr8, p.sumr7, p.sumr6, p.sumr5, p.sumr4, p.sumr3, p.sumr2, p.sumr1)
                    ).Select(gd => gd.ToList()).ToList();
                return setPlacement(sortedRes, nm);
            }
            catch (Exception ex)
            {
                sendErrorMsg("NorveRo.CalcCmn:sortResMestLuft: " + ex.ToString());
                return new List<ResultatViewRang>();
            }
        }

        //Hjelpemetoder
        private List<ResultatViewRang> setPlacement(List<List<ResultatViewRang>> sorted, bool nm)
        {
            // Ranking normally starts at place 1; sortResMestBane calls the other overload to
            // carry on after the finalists.
            return setPlacement(1, sorted, nm);
        }

        private List<ResultatViewRang> setPlacement(int place, List<List<ResultatViewRang>> sorted, bool nm)
        {
            try
            {
                List<ResultatViewRang> sortResult = new List<ResultatViewRang>();
                int mcount = 0;
                // Each group gets one shared place, and the next group's place moves on by the
                // number of rows in the group that took it. In nm mode, utenlStatsb rows get an
                // empty placement and value 0 and do not use up a place. Groups [D1] and [F, D2]
                // give D1 place 1, no place for F and place 2 for D2, and the next group starts at
                // 3 rather than 4.
                foreach (List<ResultatViewRang> rw in sorted)
                {
                    // mcount counts only the current group's unplaced rows, so it is reset for
                    // each group.
                    mcount = 0;
                    foreach (ResultatViewRang res in rw)
                    {
                        // Both operands are bool, so & gives the same result as && here; outside
                        // nm every row is placed.
                        if(res.utenlStatsb & nm)
                        {
                            res.plassering = string.Empty;
                            res.plasseringVal = 0;
                            mcount++;
                        }
                        else
                        {
                            res.plassering = place.ToString();
                            res.plasseringVal = place;
                        }
                    }
                    place = place + rw.Count - mcount;

                    // Rows are added group by group, so the returned list keeps the sorted order.
                    sortResult.AddRange(rw);
                }
                return sortResult;
            }
            catch (Exception ex)
            {
                sendErrorMsg("NorveRo.CalcCmn:setPlacement: " + ex.ToString());
                return new List<ResultatViewRang>();
            }
        }

        public List<ResultatViewRang> placeToMedal(List<ResultatViewRang> resultat, bool nm, bool mKlasseJr)
        {
            try
            {
                int resCount = 0;
                // The medal limits depend on field size. In nm mode only rows without utenlStatsb
                // are counted, so utenlStatsb entrants cannot make a field large enough for silver
                // or bronze.
                if (nm)
                {
                    resCount = resultat.Count(p => p.utenlStatsb == false);
                }
                else
                {
                    resCount = resultat.Count();
                }

                // Reads each row's existing plasseringVal, so a sort must place the list first.
                // Rows with value 0 or above 3 get nothing. The same list instance is returned.
                foreach (ResultatViewRang res in resultat)
                {
                    setPlaceToMedalVal(res, res.plasseringVal, resCount, mKlasseJr);
                }
                return resultat;
            }
            catch (Exception ex)
            {
                sendErrorMsg("NorveRo.CalcCmn:placeToMedal: " + ex.ToString());
                return new List<ResultatViewRang>();
            }
        }

        private void setPlaceToMedalVal(ResultatViewRang res, int placeVal, int resCount, bool mKlasseJr)
        {
            try
            {
                // Place 1 always gets gold. Place 2 needs more than 3 counted results and place 3
                // more than 6, unless mKlasseJr is set, which grants both whatever the count. With
                // 5 counted results, places 1 and 2 get Gull and Sølv while place 3 keeps its
                // number. Tied rows share a plasseringVal and so share the medal. A row without a
                // medal keeps its plassering text and its medal flag, which is only ever set to
                // true here.
                if (placeVal == 1)
                {
                    res.plassering = "Gull";
                    res.medal = true;
                }
                else if (placeVal == 2 && (resCount > 3 || mKlasseJr))
                {
                    res.plassering = "Sølv";
                    res.medal = true;
                }
                else if (placeVal == 3 && (resCount > 6 || mKlasseJr))
                {
                    res.plassering = "Bronse";
                    res.medal = true;
                }
            }
            catch (Exception ex)
            {
                sendErrorMsg("NorveRo.CalcCmn:setPlaceToMedalVal: " + ex.ToString());
            }
        }

        private void sendInfoMsg(string s)
        {
            try
            {
                // Raises the info event only when it has handlers. An exception from a handler is
                // reported by raising sendError directly.
                if (sendInfo != null) sendInfo(s);
            }
            catch (Exception ex)
            {
                sendError("NorveRo.CalcCmn:sendInfoMsg: " + ex.ToString());
            }
        }

        private void sendErrorMsg(string s)
        {
            try
            {
                // Every catch in the class ends up here; the error event is raised only when it
                // has a subscriber.
                if (sendError != null) sendError(s);
            }
            catch (Exception ex)
            {
                sendError("NorveRo.CalcCmn:sendErrorMsg: " + ex.ToString());
            }
        }
    }
}
