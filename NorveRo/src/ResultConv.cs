/*
 * Turns raw shot lists into per-series display strings, then totals and reshapes the
 * semicolon-separated series data stored on a SyneTro.Resultat. getMlSeries and getSiusSeries turn
 * one series of shots into a symbol string, a point sum, an inner-ten count and an X/Y string.
 * saveRangSeries and saveRangSeriesIx read the joined per-part strings on a Resultat and write
 * grouped totals into its numbered sumr and ix fields. getPerTreffRangStr builds a letter code
 * from the series strings. convertResult builds a display object from the same fields, and
 * deleteResultValues resets them. Every method catches its own exceptions and reports them through
 * the shared static sendError event.
 */
using System;
using System.Collections.Generic;
using WelveVio;
using BelnoLin;

namespace NorveRo
{
    public class ResultConv
    {
        /// <summary>
        /// Shared by all instances because it is static. Each catch block raises it with a
        /// "NorveRo.ResultConv:&lt;method&gt;: " prefix followed by the full exception text. With
        /// no subscriber, the null-conditional call skips it and the error is only seen through the
        /// method's return value.
        /// </summary>
        public static event WelveVio.message sendError;

        /// <summary>
        /// Walks the shots in order and appends one symbol per shot to seriesString and one "X#Y%"
        /// item per shot to xyString. For example, an inner ten at (1,2), an 8 at (3,4) and a 0
        /// give delsum 18, innertiere 1 and xyString "1#2%3#4%#%". Returns true once the loop
        /// finishes, even when errorMsg has text; returns false only when an exception was caught.
        /// </summary>
        public bool getMlSeries(List<BelnoLin.ScorelistFormat.Shots> shots, string lag, string stPlass, out string seriesString,
            out int delsum, out int innertiere, out string xyString, out string errorMsg)
        {
            // All out values are set before the try, so a caller still gets defined values when
            // the method returns false after an exception.
            delsum = 0;
            innertiere = 0;
            xyString = string.Empty;
            errorMsg = string.Empty;
            seriesString = string.Empty;
            try
            {
                // sepShots separates X from Y inside one shot, and sepXy ends each shot's item.
                // This gives "X#Y%" for a hit and "#%" for a miss or an unreadable value.
                string sepXy = "%";
                string sepShots = "#";
                int val = 0;
                foreach (var s in shots)
                {                    
                    // The shot value is text and must parse as an integer. A parsed value that
                    // matches none of the branches below, such as C equal to 1 with a value under
                    // 10, or a negative value, adds nothing to any output.
                    if (int.TryParse(s.Vm, out val))
                    {
                        // A C flag of 1 with value 10 counts as an inner ten. It adds 10 to
                        // delsum, raises innertiere by one and appends the InnerTreff symbol.
                        if (s.C == 1 && val == 10)
                        {
                            //innertier
                            delsum = delsum + val;
                            innertiere = innertiere + 1;
                            seriesString = seriesString + WelveVio.Globals.InnerTreff.ToString();
                            xyString = xyString + s.X + sepShots + s.Y + sepXy;
                        }
                        else if (s.C == 0 && val == 10)
                        {
                            //tier
                            delsum = delsum + val;
                            // A 10 with C equal to 0 adds the points but not to innertiere, and
                            // uses the TiTreff symbol instead of a digit.
                            seriesString = seriesString + WelveVio.Globals.TiTreff.ToString();
                            xyString = xyString + s.X + sepShots + s.Y + sepXy;
                        }
                        else if (s.C == 0 && val > 0 && val < 10)
                        {
                            //hovedtreff
                            delsum = delsum + val;
                            // Values 1 to 9 are appended as their own single digit. This keeps
                            // seriesString at one character per counted shot.
                            seriesString = seriesString + val.ToString();
                            xyString = xyString + s.X + sepShots + s.Y + sepXy;
                        }
                        else if (s.C == 0 && val == 0)
                        {
                            //bom
                            seriesString = seriesString + WelveVio.Globals.Bom.ToString();
                            // A zero appends the miss symbol and an item with no coordinates, so
                            // the positions in xyString still line up with the shots.
                            xyString = xyString + sepShots + sepXy;
                        }
                    }
                    else
                    {
                        // An unreadable value is reported in Norwegian with the lag, stPlass, shot
                        // number and raw value. Each report ends in CRLF, so several bad shots
                        // give several lines. The shot is then recorded as a miss.
                        errorMsg = errorMsg + "Kan ikke tolke verdien av Lag: " + lag + ", StPlass: " + stPlass + ", Skudd nr " + s.Nr.ToString() + ": " + s.Vm +
                            ". Verdien er satt til \"-\".\r\n";
                        seriesString = seriesString + WelveVio.Globals.Bom.ToString();
                        xyString = xyString + sepShots + sepXy;
                    }
                    
                }

                // Reached after the whole list is walked; a null or empty list never gets here
                // empty-handed, since an empty list simply leaves every out value at its initial
                // empty or zero value.
                return true;
            }
            catch (Exception ex)
            {
                // Any exception, for example from a null shots list or a null shot entry, ends the
                // whole series; the outputs keep whatever was built before it.
                sendError?.Invoke("NorveRo.ResultConv:getMlSeries: " + ex.ToString());
                return false;
            }
        }

        /// <summary>
        /// Same output format and return rules as getMlSeries, built from VelneVel score
        /// entries. Unlike getMlSeries, nothing is ever written to errorMsg.
        /// </summary>
        public bool getSiusSeries(List<VelneVel.ScoreEntry> shots, out string seriesString,
            out int delsum, out int innertiere, out string xyString, out string errorMsg)
        {
            delsum = 0;
            innertiere = 0;
            xyString = string.Empty;
            errorMsg = string.Empty;
            seriesString = string.Empty;
            try
            {
                string sepXy = "%";
                string sepShots = "#";
                foreach (var s in shots)
                {
                    // InTime is part of each scoring test, so a shot fired outside the time window
                    // never scores, even if it is a ten.
                    if (s.InnerTen && s.PrimaryScore == 10 && s.InTime)
                    {
                        //innertier
                        delsum = delsum + s.PrimaryScore;
                        innertiere = innertiere + 1;
                        // The series symbols here are the same InnerTreff, TiTreff and Bom values
                        // used by getMlSeries, so both sources give strings in one shared format.
                        seriesString = seriesString + WelveVio.Globals.InnerTreff.ToString();
                        xyString = xyString + s.X + sepShots + s.Y + sepXy;
                    }
                    else if (!s.InnerTen && s.PrimaryScore == 10 && s.InTime)
                    {
                        //tier
                        delsum = delsum + s.PrimaryScore;
                        seriesString = seriesString + WelveVio.Globals.TiTreff.ToString();
                        xyString = xyString + s.X + sepShots + s.Y + sepXy;
                    }
                    else if (!s.InnerTen && s.PrimaryScore > 0 && s.PrimaryScore < 10 && s.InTime)
                    {
                        //hovedtreff
                        delsum = delsum + s.PrimaryScore;
                        // PrimaryScore is used directly as a number, so nothing needs parsing and
                        // no unreadable-value case exists in this method.
                        seriesString = seriesString + s.PrimaryScore.ToString();
                        xyString = xyString + s.X + sepShots + s.Y + sepXy;
                    }
                    else if ((!s.InnerTen && s.PrimaryScore == 0) || (!s.InTime))
                    {
                        //bom
                        seriesString = seriesString + WelveVio.Globals.Bom.ToString();
                        // Taken for a zero without the InnerTen flag, or for any shot that is not
                        // InTime. An InnerTen shot that is in time but scores under 10 matches no
                        // branch and adds nothing.
                        xyString = xyString + sepShots + sepXy;
                    }
                }
                // Success here does not mean every shot produced output, only that no exception
                // was raised.
                return true;
            }
            catch (Exception ex)
            {
                sendError?.Invoke("NorveRo.ResultConv:getSiusSeries: " + ex.ToString());
                return false;
            }
        }

        /// <summary>
        /// Works out the total series count as the sum of the eight per-part series counts. For
        /// example, parts of 4 and 2 series give 6. Then hands off to the overload that takes
        /// explicit counts.
        /// </summary>
        public bool saveRangSeries(SyneTro.Resultat resultat, SyneTro.OvelseDef ovelse)
        {
            try
            {
                // Parts with a count of 0 add nothing, so an exercise with fewer than eight parts
                // needs no special case.
                int delerTotalSeries = ovelse.serierpdelovelse1 + ovelse.serierpdelovelse2 + ovelse.serierpdelovelse3 + ovelse.serierpdelovelse4 +
                    ovelse.serierpdelovelse5 + ovelse.serierpdelovelse6 + ovelse.serierpdelovelse7 + ovelse.serierpdelovelse8;
                return saveRangSeries(resultat, delerTotalSeries, ovelse.seriePerRang);
            }
            catch (Exception ex)
            {
                sendError?.Invoke("NorveRo.ResultConv:saveRangSeries: " + ex.ToString());
                return false;
            }
        }
        /// <summary>
        /// Sums the per-series points in groups of seriePerRang and stores group n in sumr n. For
        /// example, totalSeries 6 and seriePerRang 2 with "95;97;98;96;100;99" give sumr1 192,
        /// sumr2 194 and sumr3 199. Returns false when the series count does not match, or when
        /// parsing or division fails.
        /// </summary>
        public bool saveRangSeries(SyneTro.Resultat resultat, int totalSeries, int seriePerRang)
        {
            try
            {
                // The eight delsum strings are joined with nothing between them. Numbers from
                // neighbouring parts only stay apart when each non-empty part ends in ';'.
                string full = resultat.delsumDelOvelse1 + resultat.delsumDelOvelse2 + resultat.delsumDelOvelse3 + resultat.delsumDelOvelse4 +
                    resultat.delsumDelOvelse5 + resultat.delsumDelOvelse6 + resultat.delsumDelOvelse7 + resultat.delsumDelOvelse8;
                // Only one trailing ';' is removed. This stops Split from adding an empty last
                // entry that would push the count past totalSeries.
                if (full.EndsWith(";") == true)
                    full = full.Substring(0, full.Length - 1);

                // The sums are cleared before the count check. On a count mismatch, every sumr
                // field is left at 0 and the method returns false.
                clearResultSumVal(resultat);
                char[] splitter = { ';' };
                string[] shots = full.Split(splitter);
                // An empty joined string still splits into one empty entry. It only passes this
                // check when totalSeries is 1, and then it yields a sum of 0.
                if (shots.Length == totalSeries)
                {
                    int indx = 0;
                    int sum = 0;
                    // Integer division sets the number of groups. Series left over after the last
                    // full group are not summed. A seriePerRang of 0 throws DivideByZeroException,
                    // which is caught and turns into false.
                    for (int jj = 1; jj <= totalSeries / seriePerRang; jj++)
                    {
                        sum = 0;
                        for (int ii = 0; ii < seriePerRang; ii++)
                        {
                            // An empty entry between two separators counts as 0 points. A
                            // non-numeric entry throws, and the sums already written stay in
                            // place.
                            if (!shots[indx].Equals(string.Empty))
                                sum = sum + int.Parse(shots[indx]);
                            indx++;
                        }
                        // Only groups 1 to 16 have a field. With more than 16 groups, the extra
                        // sums are computed and then dropped.
                        if (jj == 1)
                            resultat.sumr1 = sum;
                        else if (jj == 2)
                            resultat.sumr2 = sum;
                        else if (jj == 3)
                            resultat.sumr3 = sum;
                        else if (jj == 4)
                            resultat.sumr4 = sum;
                        else if (jj == 5)
                            resultat.sumr5 = sum;
                        else if (jj == 6)
                            resultat.sumr6 = sum;
                        else if (jj == 7)
                            resultat.sumr7 = sum;
                        else if (jj == 8)
                            resultat.sumr8 = sum;
                        else if (jj == 9)
                            resultat.sumr9 = sum;
                        else if (jj == 10)
                            resultat.sumr10 = sum;
                        else if (jj == 11)
                            resultat.sumr11 = sum;
                        else if (jj == 12)
                            resultat.sumr12 = sum;
                        else if (jj == 13)
                            resultat.sumr13 = sum;
                        else if (jj == 14)
                            resultat.sumr14 = sum;
                        else if (jj == 15)
                            resultat.sumr15 = sum;
                        else if (jj == 16)
                            resultat.sumr16 = sum;

                    }
                    // True means every group that has a field was written; sumr fields past the
                    // last group stay at the 0 set by clearResultSumVal.
                    return true;
                }
                else
                    return false;
            }
            catch (Exception ex)
            {
                sendError?.Invoke("NorveRo.ResultConv:saveRangSeries: " + ex.ToString());
                return false;
            }

        }

        
        /// <summary>
        /// Same total-series calculation as saveRangSeries. This overload passes the total to the
        /// inner-ten version instead.
        /// </summary>
        public bool saveRangSeriesIx(SyneTro.Resultat resultat, SyneTro.OvelseDef ovelse)
        {
            try
            {
                int delerTotalSeries = ovelse.serierpdelovelse1 + ovelse.serierpdelovelse2 + ovelse.serierpdelovelse3 + ovelse.serierpdelovelse4 +
                    ovelse.serierpdelovelse5 + ovelse.serierpdelovelse6 + ovelse.serierpdelovelse7 + ovelse.serierpdelovelse8;
                return saveRangSeriesIx(resultat, delerTotalSeries, ovelse.seriePerRang);
            }
            catch (Exception ex)
            {
                sendError?.Invoke("NorveRo.ResultConv:saveRangSeriesIx: " + ex.ToString());
                return false;
            }
        }
        /// <summary>
        /// Does the same grouping as saveRangSeries, but over the innertreff strings, and stores
        /// group totals of inner tens in ix1 to ix16. For example, "1;0;2;1" with seriePerRang 2
        /// gives ix1 1 and ix2 3.
        /// </summary>
        public bool saveRangSeriesIx(SyneTro.Resultat resultat, int totalSeries, int seriePerRang)
        {
            try
            {
                // The eight innertreff strings are joined directly, so each non-empty part must
                // end with ';' to keep the counts apart.
                string full = resultat.innertreffDelOvelse1 + resultat.innertreffDelOvelse2 + resultat.innertreffDelOvelse3 + resultat.innertreffDelOvelse4 +
                    resultat.innertreffDelOvelse5 + resultat.innertreffDelOvelse6 + resultat.innertreffDelOvelse7 + resultat.innertreffDelOvelse8;
                if (full.EndsWith(";") == true)
                    full = full.Substring(0, full.Length - 1);

                // Clearing happens before the length check, so a mismatch leaves all ix fields at
                // 0 and returns false.
                clearResultIxVal(resultat);
                char[] splitter = { ';' };
                string[] shots = full.Split(splitter);
                // The innertreff string must hold exactly one entry per series, just like the
                // delsum string in saveRangSeries.
                if (shots.Length == totalSeries)
                {
                    int indx = 0;
                    int sum = 0;
                    for (int jj = 1; jj <= totalSeries / seriePerRang; jj++)
                    {
                        sum = 0;
                        for (int ii = 0; ii < seriePerRang; ii++)
                        {
                            // Empty entries count as zero inner tens. Any other text must parse as
                            // an integer or the whole call fails.
                            if (!shots[indx].Equals(string.Empty))
                                sum = sum + int.Parse(shots[indx]);
                            indx++;
                        }
                        // Groups beyond 16 have no target field and are not stored.
                        if (jj == 1)
                            resultat.ix1 = sum;
                        else if (jj == 2)
                            resultat.ix2 = sum;
                        else if (jj == 3)
                            resultat.ix3 = sum;
                        else if (jj == 4)
                            resultat.ix4 = sum;
                        else if (jj == 5)
                            resultat.ix5 = sum;
                        else if (jj == 6)
                            resultat.ix6 = sum;
                        else if (jj == 7)
                            resultat.ix7 = sum;
                        else if (jj == 8)
                            resultat.ix8 = sum;
                        else if (jj == 9)
                            resultat.ix9 = sum;
                        else if (jj == 10)
                            resultat.ix10 = sum;
                        else if (jj == 11)
                            resultat.ix11 = sum;
                        else if (jj == 12)
                            resultat.ix12 = sum;
                        else if (jj == 13)
                            resultat.ix13 = sum;
                        else if (jj == 14)
                            resultat.ix14 = sum;
                        else if (jj == 15)
                            resultat.ix15 = sum;
                        else if (jj == 16)
                            resultat.ix16 = sum;

                    }
                    return true;
                }
                else
                    return false;
            }
            catch (Exception ex)
            {
                sendError?.Invoke("NorveRo.ResultConv:saveRangSeriesIx: " + ex.ToString());
                return false;
            }

        }

        /// <summary>
        /// Builds perTreffRangStr from every shot symbol across all parts, with no separators, in
        /// reverse order. The last shot gives the first letter. For example, "X9O" becomes "ACB".
        /// Returns false and leaves the field unchanged when there are no symbols at all.
        /// </summary>
        public bool getPerTreffRangStr(SyneTro.Resultat res)
        {
            try
            {
                // The ';' series separators are removed, and the text is upper-cased so a
                // lowercase 'o' or 'x' maps like its capital. Null parts concatenate as empty
                // strings.
                string all = (res.serierDelOvelse1 + res.serierDelOvelse2 + res.serierDelOvelse3 + res.serierDelOvelse4 + res.serierDelOvelse5 + res.serierDelOvelse6 + 
                    res.serierDelOvelse7 + res.serierDelOvelse8).Replace(";",string.Empty).ToUpper();
                // With nothing to encode, the method exits before writing anything, so an earlier
                // perTreffRangStr stays in place.
                if (string.IsNullOrEmpty(all))
                    return false;
                string allTreff = string.Empty;
                // Reading from the end puts the last shot first in the output string.
                for (int ii = all.Length-1; ii >= 0; ii--)
                {
                    // Each symbol maps to one letter by rank: 'O' to A, 'X' to B, digits 9 down to
                    // 1 to C through K. Anything else, including the miss symbol or '0', maps to
                    // T, so the output is always exactly as long as the input.
                    if (all[ii] == 'O')
                        allTreff = allTreff + "A"; //Innertreff
                    else if (all[ii] == 'X')
                        allTreff = allTreff + "B"; //Tier
                    else if (all[ii] == '9')
                        allTreff = allTreff + "C";
                    else if (all[ii] == '8')
                        allTreff = allTreff + "D";
                    else if (all[ii] == '7')
                        allTreff = allTreff + "E";
                    else if (all[ii] == '6')
                        allTreff = allTreff + "F";
                    else if (all[ii] == '5')
                        allTreff = allTreff + "G";
                    else if (all[ii] == '4')
                        allTreff = allTreff + "H";
                    else if (all[ii] == '3')
                        allTreff = allTreff + "I";
                    else if (all[ii] == '2')
                        allTreff = allTreff + "J";
                    else if (all[ii] == '1')
                        allTreff = allTreff + "K"; //Ytterste ring
                    else
                        allTreff = allTreff + "T"; //Tie
                }
                // Set only after the whole string is built, so an exception inside the loop leaves
                // the earlier value untouched.
                res.perTreffRangStr = allTreff;
                return true;
            }
            catch (Exception ex)
            {
                sendError?.Invoke("NorveRo.ResultConv:getPerTreffRangStr: " + ex.ToString());
                return false;
            }
        }

        /// <summary>
        /// Sets all sixteen sumr fields to 0. saveRangSeries relies on this so that group fields it
        /// does not reach never keep sums from an earlier call.
        /// </summary>
        public void clearResultSumVal(SyneTro.Resultat res)
        {
            try
            {
                res.sumr1 = 0;
                res.sumr2 = 0;
                res.sumr3 = 0;
                res.sumr4 = 0;
                res.sumr5 = 0;
                res.sumr6 = 0;
                res.sumr7 = 0;
                res.sumr8 = 0;
                res.sumr9 = 0;
                res.sumr10 = 0;
                res.sumr11 = 0;
                res.sumr12 = 0;
                res.sumr13 = 0;
                res.sumr14 = 0;
                res.sumr15 = 0;
                res.sumr16 = 0;
            }
            catch (Exception ex)
            {
                sendError?.Invoke("NorveRo.ResultConv:clearResultSumVal: " + ex.ToString());
            }
        }

        /// <summary>
        /// Sets all sixteen ix fields to 0 before saveRangSeriesIx writes the new group totals.
        /// </summary>
        public void clearResultIxVal(SyneTro.Resultat res)
        {
            try
            {
                res.ix1 = 0;
                res.ix2 = 0;
                res.ix3 = 0;
                res.ix4 = 0;
                res.ix5 = 0;
                res.ix6 = 0;
                res.ix7 = 0;
                res.ix8 = 0;
                res.ix9 = 0;
                res.ix10 = 0;
                res.ix11 = 0;
                res.ix12 = 0;
                res.ix13 = 0;
                res.ix14 = 0;
                res.ix15 = 0;
                res.ix16 = 0;
            }
            catch (Exception ex)
            {
                sendError?.Invoke("NorveRo.ResultConv:clearResultIxVal: " + ex.ToString());
            }
        }

        /// <summary>
        /// Resets the stored series, sum, inner-ten, X/Y, shoot-off, final and total fields of one
        /// result. Strings become empty rather than null and numbers become 0, so later Split calls
        /// and string joins on these fields work without null checks. It returns true unless
        /// setting a field throws.
        /// </summary>
        public bool deleteResultValues(SyneTro.Resultat resultat)
        {
            try
            {
                resultat.delsumDelOvelse1 = string.Empty;
                resultat.delsumDelOvelse2 = string.Empty;
                resultat.delsumDelOvelse3 = string.Empty;
                resultat.delsumDelOvelse4 = string.Empty;
                resultat.delsumDelOvelse5 = string.Empty;
                resultat.delsumDelOvelse6 = string.Empty;
                resultat.delsumDelOvelse7 = string.Empty;
                resultat.delsumDelOvelse8 = string.Empty;
                resultat.innertreffDelOvelse1 = string.Empty;
                resultat.innertreffDelOvelse2 = string.Empty;
                resultat.innertreffDelOvelse3 = string.Empty;
                resultat.innertreffDelOvelse4 = string.Empty;
                resultat.innertreffDelOvelse5 = string.Empty;
                resultat.innertreffDelOvelse6 = string.Empty;
                resultat.innertreffDelOvelse7 = string.Empty;
                resultat.innertreffDelOvelse8 = string.Empty;
                resultat.serierDelOvelse1 = string.Empty;
                resultat.serierDelOvelse2 = string.Empty;
                resultat.serierDelOvelse3 = string.Empty;
                resultat.serierDelOvelse4 = string.Empty;
                resultat.serierDelOvelse5 = string.Empty;
                resultat.serierDelOvelse6 = string.Empty;
                resultat.serierDelOvelse7 = string.Empty;
                resultat.serierDelOvelse8 = string.Empty;
                resultat.sumDelOvelse1 = 0;
                resultat.sumDelOvelse2 = 0;
                resultat.sumDelOvelse3 = 0;
                resultat.sumDelOvelse4 = 0;
                resultat.sumDelOvelse5 = 0;
                resultat.sumDelOvelse6 = 0;
                resultat.sumDelOvelse7 = 0;
                resultat.sumDelOvelse8 = 0;
                resultat.sumr1 = 0;
                resultat.sumr2 = 0;
                resultat.sumr3 = 0;
                resultat.sumr4 = 0;
                resultat.sumr5 = 0;
                resultat.sumr6 = 0;
                resultat.sumr7 = 0;
                resultat.sumr8 = 0;
                resultat.sumr9 = 0;
                resultat.sumr10 = 0;
                resultat.sumr11 = 0;
                resultat.sumr12 = 0;
                resultat.sumr13 = 0;
                resultat.sumr14 = 0;
                resultat.sumr15 = 0;
                resultat.sumr16 = 0;
                resultat.ix1 = 0;
                resultat.ix2 = 0;
                resultat.ix3 = 0;
                resultat.ix4 = 0;
                resultat.ix5 = 0;
                resultat.ix6 = 0;
                resultat.ix7 = 0;
                resultat.ix8 = 0;
                resultat.ix9 = 0;
                resultat.ix10 = 0;
                resultat.ix11 = 0;
                resultat.ix12 = 0;
                resultat.ix13 = 0;
                resultat.ix14 = 0;
                resultat.ix15 = 0;
                resultat.ix16 = 0;
                resultat.mlXyDelOvelse1 = string.Empty;
                resultat.mlXyDelOvelse2 = string.Empty;
                resultat.mlXyDelOvelse3 = string.Empty;
                resultat.mlXyDelOvelse4 = string.Empty;
                resultat.mlXyDelOvelse5 = string.Empty;
                resultat.mlXyDelOvelse6 = string.Empty;
                resultat.mlXyDelOvelse7 = string.Empty;
                resultat.mlXyDelOvelse8 = string.Empty;
                resultat.delsumOmskytingDm = string.Empty;
                resultat.delsumOmskytingKm = string.Empty;
                resultat.delsumOmskytingNm = string.Empty;
                resultat.totOmskytingDm = 0;
                resultat.totOmskytingKm = 0;
                resultat.totOmskytingNm = 0;
                resultat.perTreffRangStr = string.Empty;
                resultat.delsumFinale = string.Empty;
                resultat.totFinale = 0;
                resultat.totinnertreff = 0;
                resultat.totsum = 0;
                return true;
            }
            catch (Exception ex)
            {
                // The reported method name here is deleteResult, not the method's own name, so
                // search logs for that text.
                sendError?.Invoke("NorveRo.ResultConv:deleteResult: " + ex.ToString());
                return false;
            }
        }


        /// <summary>
        /// Builds an IndividualResult.Result from a stored result, its start-list row and the
        /// exercise definition, one ResultPart per part with a series count above 0. There are
        /// three outcomes. A filled object on success. An empty new Result when a part's stored
        /// series sum count does not match the definition. Null when an exception is caught.
        /// </summary>
        public IndividualResult.Result convertResult(SyneTro.Resultat res, SyneTro.ResultatViewStartLag resInfo, SyneTro.OvelseDef ovelse, bool fNameFirst)
        {
            try
            {
                // Turns null series and delsum strings into empty ones first, so the Split calls
                // below cannot throw on those sixteen fields.
                checkNullable(res);
                char[] splitter = { ';' };
                // RemoveEmptyEntries drops the empty entry after a trailing ';' and any empty
                // middle entries. The array length is therefore the number of non-empty series
                // stored for the part.
                string[] series1 = res.serierDelOvelse1.Split(splitter, StringSplitOptions.RemoveEmptyEntries);
                string[] series2 = res.serierDelOvelse2.Split(splitter, StringSplitOptions.RemoveEmptyEntries);
                string[] series3 = res.serierDelOvelse3.Split(splitter, StringSplitOptions.RemoveEmptyEntries);
                string[] series4 = res.serierDelOvelse4.Split(splitter, StringSplitOptions.RemoveEmptyEntries);
                string[] series5 = res.serierDelOvelse5.Split(splitter, StringSplitOptions.RemoveEmptyEntries);
                string[] series6 = res.serierDelOvelse6.Split(splitter, StringSplitOptions.RemoveEmptyEntries);
                string[] series7 = res.serierDelOvelse7.Split(splitter, StringSplitOptions.RemoveEmptyEntries);
                string[] series8 = res.serierDelOvelse8.Split(splitter, StringSplitOptions.RemoveEmptyEntries);
                // Like the series arrays, these drop empty entries. An empty sum inside a part
                // makes the count fall short, and the length check below then rejects it.
                string[] delsum1 = res.delsumDelOvelse1.Split(splitter, StringSplitOptions.RemoveEmptyEntries);
                string[] delsum2 = res.delsumDelOvelse2.Split(splitter, StringSplitOptions.RemoveEmptyEntries);
                string[] delsum3 = res.delsumDelOvelse3.Split(splitter, StringSplitOptions.RemoveEmptyEntries);
                string[] delsum4 = res.delsumDelOvelse4.Split(splitter, StringSplitOptions.RemoveEmptyEntries);
                string[] delsum5 = res.delsumDelOvelse5.Split(splitter, StringSplitOptions.RemoveEmptyEntries);
                string[] delsum6 = res.delsumDelOvelse6.Split(splitter, StringSplitOptions.RemoveEmptyEntries);
                string[] delsum7 = res.delsumDelOvelse7.Split(splitter, StringSplitOptions.RemoveEmptyEntries);
                string[] delsum8 = res.delsumDelOvelse8.Split(splitter, StringSplitOptions.RemoveEmptyEntries);

                // Each part's sum count must equal the definition's series count. A part with 0
                // series needs an empty string. Any mismatch returns an empty Result rather than
                // null.
                if (delsum1.Length != ovelse.serierpdelovelse1)
                    return new IndividualResult.Result();
                if (delsum2.Length != ovelse.serierpdelovelse2)
                    return new IndividualResult.Result();
                if (delsum3.Length != ovelse.serierpdelovelse3)
                    return new IndividualResult.Result();
                if (delsum4.Length != ovelse.serierpdelovelse4)
                    return new IndividualResult.Result();
                if (delsum5.Length != ovelse.serierpdelovelse5)
                    return new IndividualResult.Result();
                if (delsum6.Length != ovelse.serierpdelovelse6)
                    return new IndividualResult.Result();
                if (delsum7.Length != ovelse.serierpdelovelse7)
                    return new IndividualResult.Result();
                if (delsum8.Length != ovelse.serierpdelovelse8)
                    return new IndividualResult.Result();

                IndividualResult.Result cres = new IndividualResult.Result();
                // Numbers the series across all parts without restarting. For example, parts of 2
                // and 3 series give nr 1 to 5.
                int nom = 0;
                if (ovelse.serierpdelovelse1 > 0)
                {
                    IndividualResult.ResultPart del = new IndividualResult.ResultPart();
                    del.name = ovelse.delovelsenavn1;
                    // The part total comes from the stored sumDelOvelse value, not from adding up
                    // the series sums.
                    del.sum = res.sumDelOvelse1.ToString();
                    for (int ii = 0; ii < ovelse.serierpdelovelse1; ii++)
                    {
                        nom++;
                        // When the symbol strings for this part are not one per series, every
                        // series in the part gets empty shots but keeps its sum. This lets a
                        // result show sums even without shot detail.
                        if (series1.Length == ovelse.serierpdelovelse1)
                            del.series.Add(new IndividualResult.Series() { shots = series1[ii], sum = delsum1[ii], nr = nom });
                        else
                            del.series.Add(new IndividualResult.Series() { shots = string.Empty, sum = delsum1[ii], nr = nom });
                    }
                    cres.resultParts.Add(del);
                }
                // Parts 2 to 8 repeat the same build. nom keeps counting from the previous part,
                // and parts are added in order 1 to 8, skipping parts with no series.
                if (ovelse.serierpdelovelse2 > 0)
                {
                    IndividualResult.ResultPart del = new IndividualResult.ResultPart();
                    del.name = ovelse.delovelsenavn2;
                    del.sum = res.sumDelOvelse2.ToString();
                    for (int ii = 0; ii < ovelse.serierpdelovelse2; ii++)
                    {
                        nom++;
                        if (series2.Length == ovelse.serierpdelovelse2)
                            del.series.Add(new IndividualResult.Series() { shots = series2[ii], sum = delsum2[ii], nr = nom });
                        else
                            del.series.Add(new IndividualResult.Series() { shots = string.Empty, sum = delsum2[ii], nr = nom });
                    }
                    cres.resultParts.Add(del);
                }
                if (ovelse.serierpdelovelse3 > 0)
                {
                    IndividualResult.ResultPart del = new IndividualResult.ResultPart();
                    del.name = ovelse.delovelsenavn3;
                    del.sum = res.sumDelOvelse3.ToString();
                    for (int ii = 0; ii < ovelse.serierpdelovelse3; ii++)
                    {
                        nom++;
                        if (series3.Length == ovelse.serierpdelovelse3)
                            del.series.Add(new IndividualResult.Series() { shots = series3[ii], sum = delsum3[ii], nr = nom });
                        else
                            del.series.Add(new IndividualResult.Series() { shots = string.Empty, sum = delsum3[ii], nr = nom });
                    }
                    cres.resultParts.Add(del);
                }
                if (ovelse.serierpdelovelse4 > 0)
                {
                    IndividualResult.ResultPart del = new IndividualResult.ResultPart();
                    del.name = ovelse.delovelsenavn4;
                    del.sum = res.sumDelOvelse4.ToString();
                    for (int ii = 0; ii < ovelse.serierpdelovelse4; ii++)
                    {
                        nom++;
                        if (series4.Length == ovelse.serierpdelovelse4)
                            del.series.Add(new IndividualResult.Series() { shots = series4[ii], sum = delsum4[ii], nr = nom });
                        else
                            del.series.Add(new IndividualResult.Series() { shots = string.Empty, sum = delsum4[ii], nr = nom });
                    }
                    cres.resultParts.Add(del);
                }
                if (ovelse.serierpdelovelse5 > 0)
                {
                    IndividualResult.ResultPart del = new IndividualResult.ResultPart();
                    del.name = ovelse.delovelsenavn5;
                    del.sum = res.sumDelOvelse5.ToString();
                    for (int ii = 0; ii < ovelse.serierpdelovelse5; ii++)
                    {
                        nom++;
                        if (series5.Length == ovelse.serierpdelovelse5)
                            del.series.Add(new IndividualResult.Series() { shots = series5[ii], sum = delsum5[ii], nr = nom });
                        else
                            del.series.Add(new IndividualResult.Series() { shots = string.Empty, sum = delsum5[ii], nr = nom });
                    }
                    cres.resultParts.Add(del);
                }
                if (ovelse.serierpdelovelse6 > 0)
                {
                    IndividualResult.ResultPart del = new IndividualResult.ResultPart();
                    del.name = ovelse.delovelsenavn6;
                    del.sum = res.sumDelOvelse6.ToString();
                    for (int ii = 0; ii < ovelse.serierpdelovelse6; ii++)
                    {
                        nom++;
                        if (series6.Length == ovelse.serierpdelovelse6)
                            del.series.Add(new IndividualResult.Series() { shots = series6[ii], sum = delsum6[ii], nr = nom });
                        else
                            del.series.Add(new IndividualResult.Series() { shots = string.Empty, sum = delsum6[ii], nr = nom });
                    }
                    cres.resultParts.Add(del);
                }
                if (ovelse.serierpdelovelse7 > 0)
                {
                    IndividualResult.ResultPart del = new IndividualResult.ResultPart();
                    del.name = ovelse.delovelsenavn7;
                    del.sum = res.sumDelOvelse7.ToString();
                    for (int ii = 0; ii < ovelse.serierpdelovelse7; ii++)
                    {
                        nom++;
                        if (series7.Length == ovelse.serierpdelovelse7)
                            del.series.Add(new IndividualResult.Series() { shots = series7[ii], sum = delsum7[ii], nr = nom });
                        else
                            del.series.Add(new IndividualResult.Series() { shots = string.Empty, sum = delsum7[ii], nr = nom });
                    }
                    cres.resultParts.Add(del);
                }
                if (ovelse.serierpdelovelse8 > 0)
                {
                    IndividualResult.ResultPart del = new IndividualResult.ResultPart();
                    del.name = ovelse.delovelsenavn8;
                    del.sum = res.sumDelOvelse8.ToString();
                    for (int ii = 0; ii < ovelse.serierpdelovelse8; ii++)
                    {
                        nom++;
                        if (series8.Length == ovelse.serierpdelovelse8)
                            del.series.Add(new IndividualResult.Series() { shots = series8[ii], sum = delsum8[ii], nr = nom });
                        else
                            del.series.Add(new IndividualResult.Series() { shots = string.Empty, sum = delsum8[ii], nr = nom });
                    }
                    cres.resultParts.Add(del);
                }
                cres.ovelseName = resInfo.ovelseNavn;
                cres.standplass = resInfo.standplass.ToString();
                cres.deltakerName = resInfo.fnavn + " " + resInfo.enavn;
                // fNameFirst chooses between "first last" and "last, first" for the display name.
                if (fNameFirst)
                    cres.deltakerName = resInfo.fnavn + " " + resInfo.enavn;
                else
                    cres.deltakerName = resInfo.enavn + ", " + resInfo.fnavn;

                cres.clubname = resInfo.klubbNavn;
                cres.deltakerClass = resInfo.klasseNavn;
                // The totals and the ml flag are copied as stored; this method does not recompute
                // them from the series.
                cres.ix = res.totinnertreff.ToString();
                cres.sum = res.totsum.ToString();
                cres.isMl = res.mlIsMl;
                return cres;
            }
            catch (Exception ex)
            {
                sendError?.Invoke("NorveRo.ResultConv:convertResult: " + ex.ToString());
                // Null only comes from this path, so a caller must check for both null and an
                // empty Result.
                return null;
            }
        }

        /// <summary>
        /// Replaces null with an empty string in the eight series and eight delsum fields only;
        /// other fields of the result are left as they are. convertResult calls it before splitting
        /// these fields.
        /// </summary>
        public void checkNullable(SyneTro.Resultat res)
        {
            try
            {
                if (res.serierDelOvelse1 == null)
                    res.serierDelOvelse1 = string.Empty;
                if (res.serierDelOvelse2 == null)
                    res.serierDelOvelse2 = string.Empty;
                if (res.serierDelOvelse3 == null)
                    res.serierDelOvelse3 = string.Empty;
                if (res.serierDelOvelse4 == null)
                    res.serierDelOvelse4 = string.Empty;
                if (res.serierDelOvelse5 == null)
                    res.serierDelOvelse5 = string.Empty;
                if (res.serierDelOvelse6 == null)
                    res.serierDelOvelse6 = string.Empty;
                if (res.serierDelOvelse7 == null)
                    res.serierDelOvelse7 = string.Empty;
                if (res.serierDelOvelse8 == null)
                    res.serierDelOvelse8 = string.Empty;

                if (res.delsumDelOvelse1 == null)
                    res.delsumDelOvelse1 = string.Empty;
                if (res.delsumDelOvelse2 == null)
                    res.delsumDelOvelse2 = string.Empty;
                if (res.delsumDelOvelse3 == null)
                    res.delsumDelOvelse3 = string.Empty;
                if (res.delsumDelOvelse4 == null)
                    res.delsumDelOvelse4 = string.Empty;
                if (res.delsumDelOvelse5 == null)
                    res.delsumDelOvelse5 = string.Empty;
                if (res.delsumDelOvelse6 == null)
                    res.delsumDelOvelse6 = string.Empty;
                if (res.delsumDelOvelse7 == null)
                    res.delsumDelOvelse7 = string.Empty;
                if (res.delsumDelOvelse8 == null)
                    res.delsumDelOvelse8 = string.Empty;
            }
            catch (Exception ex)
            {
                sendError?.Invoke("NorveRo.ResultConv:checkNullable: " + ex.ToString());
            }
        }
    }
}
