/*
 * Converts between the program's start-group and result data and the BelnoLin start-list and
 * score-list formats. Going out, createStartlist builds a nested StartList (one Event holding one
 * Relay of Name entries) and passes it to MlIo, which writes a file named from the event code and
 * start-group number. Coming in, saveScoreToDb first runs verifyFileAndScore. That method reads
 * the score files through MlIo, keeps one score per start number, fetches each entry from the
 * server and clears the upload flag on scores that fail a check. saveScoreToDb then splits the
 * flagged scores into series and exercise parts, sums them, sets a status and sends them to the
 * database in one batch. Messages are joined into a newline-separated text by logError, and
 * exceptions are reported through the static sendError event.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System.Xml.Serialization;
using NorveRo;
using WelveVio;
using SyneTro;
using BelnoLin;
using BelnoLin.ScorelistFormat;
using StartList = BelnoLin.StartlistFormat.StartList;

namespace TalsaZo
{
    public class Convert
    {
        /// <summary>
        /// Handles file reading and writing for both list formats and computes the name-list
        /// checksum.
        /// </summary>
        MlIo mlIo;
        /// <summary>
        /// Formats shot series, clears old result values and computes ranking series on the
        /// Resultat objects.
        /// </summary>
        ResultConv resCalc;
        /// <summary>
        /// Static, so one subscriber list is shared by all instances. Each catch block raises it
        /// with a "TalsaZo.Convert:&lt;method&gt;: " prefix and returns a failure value. With no
        /// subscriber the invoke does nothing and only the failure value remains.
        /// </summary>
        public static event message sendError;

        public Convert()
        {
            mlIo = new MlIo();
            resCalc = new ResultConv();
        }


        /// <summary>
        /// Creates a startlist in MeyTo-format from a ResultatMl-list and stores the list in a file.
        /// </summary>
        /// <param name="path">Where to save the file.</param>
        public bool createStartlist(Arrangement arr, StartLag startlag, List<ResultatViewElTgt> resultat, string path)
        {
            try
            {
                // piece2 to piece4 are empty, so with event code E1 and start group 7 the name is
                // "S-E1---R07.txt". The "00" format pads to at least two digits: 7 becomes "07"
                // and 123 stays "123".
                string piece1 = "S";
                string piece2 = "";
                string piece3 = "";
                string piece4 = "";
                string piece5 = "R" + startlag.nr.ToString("00");
                string fileName = piece1 + "-" + arr.mlOvelseId + "-" + piece2 + "-" + piece3 + piece4 + "-" + piece5 + ".txt";
                // An empty path leaves the bare file name. Any other path gets a trailing
                // backslash before the name is joined to it. A null path throws here, and the
                // catch turns that into false.
                if (!path.Equals(String.Empty))
                {
                    if (!path.EndsWith("\\"))
                    {
                        path = path + "\\";
                    }
                    fileName = path + fileName;
                }

                // Builds the list with the overload below and returns the writer's success flag.
                return mlIo.writeStartlistToFile(createStartlist(arr.mlOvelseId, startlag, resultat), fileName);
            }
            catch (Exception ex)
            {
                sendError?.Invoke("TalsaZo.Convert:createStartlist: " + ex.ToString());
                return false;
            }
        }

        /// <summary>
        /// Builds the start list in memory without writing it. It returns null if any step throws.
        /// The input list may be empty, which gives a relay with no names.
        /// </summary>
        public StartList createStartlist(string eventCode, StartLag startlag, List<ResultatViewElTgt> resultatMl) 
        {
            try
            {
                List<BelnoLin.StartlistFormat.Name> nameList = new List<BelnoLin.StartlistFormat.Name>();
                // Produces one Name per result, in input order. Duplicate results are not
                // filtered.
                foreach (ResultatViewElTgt ind in resultatMl)
                {
                    BelnoLin.StartlistFormat.Name sName = new BelnoLin.StartlistFormat.Name();
                    // The firing point is stored as text. Rel carries the start-group number on
                    // every name, matching the relay's Rel below.
                    sName.FP = ind.standplass.ToString();
                    sName.Snr = ind.id;
                    sName.Rel = startlag.nr;
                    sName.Giv = ind.fnavn;
                    sName.Fam = ind.enavn;
                    // The full name is first name, a space, then last name. An empty first name
                    // leaves a leading space.
                    sName.Nam = ind.fnavn + " " + ind.enavn;
                    sName.Clb = ind.klubbNavn;
                    sName.Cla = ind.mlCat;
                    sName.Cat = ind.klasse;

                    nameList.Add(sName);
                }


                List<BelnoLin.StartlistFormat.Relay> relayList = new List<BelnoLin.StartlistFormat.Relay>();
                BelnoLin.StartlistFormat.Relay relay = new BelnoLin.StartlistFormat.Relay();
                relay.Rel = startlag.nr;
                // The checksum is taken over the finished name list, so every name must be added
                // before this call.
                relay.C32 = mlIo.createNamesCrc32(nameList);
                relay.Name = nameList;
                relayList.Add(relay);


                // The event holds exactly one relay, the one for this start group.
                List<BelnoLin.StartlistFormat.Event> eventList = new List<BelnoLin.StartlistFormat.Event>();
                BelnoLin.StartlistFormat.Event eEvent = new BelnoLin.StartlistFormat.Event();
                eEvent.Ecd = eventCode;
                eEvent.Relay = relayList;
                eventList.Add(eEvent);


                return new StartList() { Event = eventList };
            }
            catch (Exception ex)
            {
                sendError?.Invoke("TalsaZo.Convert:createStartlist: " + ex.ToString());
                return null;
            }
        }





        /// <summary>
        /// Returns false when verification or series formatting fails, or on an exception. On
        /// success, count is the number of results sent. errorMsg gathers every message logged
        /// along the way, including those from verification.
        /// </summary>
        public bool saveScoreToDb(SfpDbWcfProxy.SfpDbWcfProxy dbClient, SyneTro.StartLag startlag, string directory, string filePattern, out int count, out string errorMsg)
        {
            errorMsg = String.Empty;
            count = 0;
            try
            {
                // Verification runs first. If it fails, the method returns before anything is
                // changed or sent. Its count output is later replaced by the number of results
                // actually collected.
                if (!verifyFileAndScore(dbClient, startlag, directory, filePattern, out errorMsg, out count, out List<Score> resultatMl)) { return false; }

                //-change result-status in case of dsq, dnf, dns
                //-set result complete
                //-calculate ranking series
                List<Resultat> resultatNy = new List<Resultat>();
                foreach (Score mlRes in resultatMl)
                {
                    // Scores that verification flagged as not uploadable are skipped entirely and
                    // add nothing to the batch.
                    if (mlRes.upload)
                    {
                        mlRes.elTgtResInfo.resultat.mlCal = mlRes.Cal;
                        mlRes.elTgtResInfo.resultat.mlTarget = mlRes.elTgtResInfo.ovelseDef.mlTarget;
                        mlRes.elTgtResInfo.resultat.mlIsMl = true;

                        // Running totals for this score only: the overall total, the inner hits,
                        // and one sum for each of up to six exercise parts.
                        Int32 serieCounter = 0;
                        Int32 sumTot = 0;
                        Int32 innerTot = 0;
                        Int32 sum1 = 0;
                        Int32 sum2 = 0;
                        Int32 sum3 = 0;
                        Int32 sum4 = 0;
                        Int32 sum5 = 0;
                        Int32 sum6 = 0;
                        List<Shots> shotList = new List<Shots>();

                        // The per-part fields below are built by appending, so old values are
                        // cleared first. Without this, a repeat import would add its series after
                        // the previous ones.
                        resCalc.deleteResultValues(mlRes.elTgtResInfo.resultat);

                        foreach (BelnoLin.ScorelistFormat.Series series in mlRes.Series)
                        {
                            foreach (BelnoLin.ScorelistFormat.Shots skudd in series.Shots)
                            {
                                // Shots are buffered across the file's series boundaries and
                                // grouped by the exercise's shots per series, not by the file's
                                // grouping. With 5 shots per series, a file series of 10 shots
                                // gives two series. Leftover shots that do not fill a series are
                                // never summed. With 0 shots per series the count never matches,
                                // so nothing is summed.
                                shotList.Add(skudd);
                                if (shotList.Count == mlRes.elTgtResInfo.ovelseDef.skuddpserie)
                                {
                                    serieCounter++;
                                    Int32 sum = 0;
                                    Int32 inner = 0;
                                    string maalInfo = string.Empty;
                                    string shots = string.Empty;//ML formatet
                                    string errorLog = string.Empty;

                                    // On a formatting failure the whole method returns false. The
                                    // batch is only sent at the end, so no score from this import
                                    // reaches the database.
                                    if (!resCalc.getMlSeries(shotList, startlag.nr.ToString(), mlRes.FP, out shots, out sum, out inner, out maalInfo, out errorLog))
                                    {
                                        logError(errorLog, ref errorMsg);
                                        return false;
                                    }

                                    // Also logs any warnings from a successful call. An empty
                                    // errorLog adds nothing once errorMsg already holds text.
                                    logError(errorLog, ref errorMsg);

                                    // Empties the buffer so the next series starts fresh. Each
                                    // series must be exactly the configured size.
                                    shotList.Clear();

                                    sumTot += sum;
                                    innerTot += inner;

                                    // The part limits are cumulative. With 2 series in part 1 and
                                    // 3 in part 2, series 1–2 go to part 1, series 3–5 to part 2,
                                    // and series 6 onward to later parts. A series beyond the sum
                                    // of all six parts counts toward the totals but toward no
                                    // part.
                                    if (serieCounter <= mlRes.elTgtResInfo.ovelseDef.serierpdelovelse1)
                                    {
                                        sum1 += sum;
                                        // Each part field is a semicolon-terminated list with one
                                        // entry per series, for example sums "95;97;".
                                        mlRes.elTgtResInfo.resultat.serierDelOvelse1 += shots + ";";
                                        mlRes.elTgtResInfo.resultat.delsumDelOvelse1 += sum.ToString() + ";";
                                        mlRes.elTgtResInfo.resultat.innertreffDelOvelse1 += inner.ToString() + ";";
                                        mlRes.elTgtResInfo.resultat.mlXyDelOvelse1 += maalInfo + ";";
                                    }
                                    else if (serieCounter <= (mlRes.elTgtResInfo.ovelseDef.serierpdelovelse1 + mlRes.elTgtResInfo.ovelseDef.serierpdelovelse2))
                                    {
                                        sum2 += sum;
                                        mlRes.elTgtResInfo.resultat.serierDelOvelse2 += shots + ";";
                                        mlRes.elTgtResInfo.resultat.delsumDelOvelse2 += sum.ToString() + ";";
                                        mlRes.elTgtResInfo.resultat.innertreffDelOvelse2 += inner.ToString() + ";";
                                        mlRes.elTgtResInfo.resultat.mlXyDelOvelse2 += maalInfo + ";";
                                    }
                                    else if (serieCounter <= (mlRes.elTgtResInfo.ovelseDef.serierpdelovelse1 + mlRes.elTgtResInfo.ovelseDef.serierpdelovelse2 + mlRes.elTgtResInfo.ovelseDef.serierpdelovelse3))
                                    {
                                        sum3 += sum;
                                        mlRes.elTgtResInfo.resultat.serierDelOvelse3 += shots + ";";
                                        mlRes.elTgtResInfo.resultat.delsumDelOvelse3 += sum.ToString() + ";";
                                        mlRes.elTgtResInfo.resultat.innertreffDelOvelse3 += inner.ToString() + ";";
                                        mlRes.elTgtResInfo.resultat.mlXyDelOvelse3 += maalInfo + ";";
                                    }
                                    else if (serieCounter <= (mlRes.elTgtResInfo.ovelseDef.serierpdelovelse1 + mlRes.elTgtResInfo.ovelseDef.serierpdelovelse2 + mlRes.elTgtResInfo.ovelseDef.serierpdelovelse3 + mlRes.elTgtResInfo.ovelseDef.serierpdelovelse4))
                                    {
                                        sum4 += sum;
                                        mlRes.elTgtResInfo.resultat.serierDelOvelse4 += shots + ";";
                                        mlRes.elTgtResInfo.resultat.delsumDelOvelse4 += sum.ToString() + ";";
                                        mlRes.elTgtResInfo.resultat.innertreffDelOvelse4 += inner.ToString() + ";";
                                        mlRes.elTgtResInfo.resultat.mlXyDelOvelse4 += maalInfo + ";";
                                    }
                                    else if (serieCounter <= (mlRes.elTgtResInfo.ovelseDef.serierpdelovelse1 + mlRes.elTgtResInfo.ovelseDef.serierpdelovelse2 + mlRes.elTgtResInfo.ovelseDef.serierpdelovelse3 + mlRes.elTgtResInfo.ovelseDef.serierpdelovelse4 + mlRes.elTgtResInfo.ovelseDef.serierpdelovelse5))
                                    {
                                        sum5 += sum;
                                        mlRes.elTgtResInfo.resultat.serierDelOvelse5 += shots + ";";
                                        mlRes.elTgtResInfo.resultat.delsumDelOvelse5 += sum.ToString() + ";";
                                        mlRes.elTgtResInfo.resultat.innertreffDelOvelse5 += inner.ToString() + ";";
                                        mlRes.elTgtResInfo.resultat.mlXyDelOvelse5 += maalInfo + ";";
                                    }
                                    else if (serieCounter <= (mlRes.elTgtResInfo.ovelseDef.serierpdelovelse1 + mlRes.elTgtResInfo.ovelseDef.serierpdelovelse2 + mlRes.elTgtResInfo.ovelseDef.serierpdelovelse3 + mlRes.elTgtResInfo.ovelseDef.serierpdelovelse4 + mlRes.elTgtResInfo.ovelseDef.serierpdelovelse5 + mlRes.elTgtResInfo.ovelseDef.serierpdelovelse6))
                                    {
                                        sum6 += sum;
                                        mlRes.elTgtResInfo.resultat.serierDelOvelse6 += shots + ";";
                                        mlRes.elTgtResInfo.resultat.delsumDelOvelse6 += sum.ToString() + ";";
                                        mlRes.elTgtResInfo.resultat.innertreffDelOvelse6 += inner.ToString() + ";";
                                        mlRes.elTgtResInfo.resultat.mlXyDelOvelse6 += maalInfo + ";";
                                    }

                                }
                            }
                        }

                        mlRes.elTgtResInfo.resultat.totinnertreff = innerTot;
                        mlRes.elTgtResInfo.resultat.totsum = sumTot;
                        mlRes.elTgtResInfo.resultat.sumDelOvelse1 = sum1;
                        mlRes.elTgtResInfo.resultat.sumDelOvelse2 = sum2;
                        mlRes.elTgtResInfo.resultat.sumDelOvelse3 = sum3;
                        mlRes.elTgtResInfo.resultat.sumDelOvelse4 = sum4;
                        mlRes.elTgtResInfo.resultat.sumDelOvelse5 = sum5;
                        mlRes.elTgtResInfo.resultat.sumDelOvelse6 = sum6;

                        // Ranking runs only after every sum and series string has been set,
                        // because it works from those values.
                        resCalc.saveRangSeries(mlRes.elTgtResInfo.resultat, mlRes.elTgtResInfo.ovelseDef);

                        resCalc.getPerTreffRangStr(mlRes.elTgtResInfo.resultat);
                        // The result is marked complete by default and all other flags are
                        // cleared. A DNF, DNS or DSQ remark then replaces complete with its own
                        // flag, so exactly one status flag ends up true.
                        mlRes.elTgtResInfo.resultat.statcomplete = true;
                        mlRes.elTgtResInfo.resultat.statincomplete = false;
                        mlRes.elTgtResInfo.resultat.statinit = false;
                        mlRes.elTgtResInfo.resultat.statdnf = false;
                        mlRes.elTgtResInfo.resultat.statdns = false;
                        mlRes.elTgtResInfo.resultat.statdsq = false;

                        if (mlRes.Rem == Rem.DNF) //dnf
                        {
                            mlRes.elTgtResInfo.resultat.statdnf = true;
                            mlRes.elTgtResInfo.resultat.statcomplete = false;
                        }
                        else if (mlRes.Rem == Rem.DNS) //dns
                        {
                            mlRes.elTgtResInfo.resultat.statdns = true;
                            mlRes.elTgtResInfo.resultat.statcomplete = false;
                        }
                        else if (mlRes.Rem == Rem.DSQ) //dsq
                        {
                            mlRes.elTgtResInfo.resultat.statdsq = true;
                            mlRes.elTgtResInfo.resultat.statcomplete = false;
                        }

                        resultatNy.Add(mlRes.elTgtResInfo.resultat);
                    }
                }

                // The server is called only when at least one result is ready. All results go in
                // one call, tagged with the start group's arrangement id.
                if (resultatNy.Count > 0)
                {
                    dbClient.updateMultResultat(resultatNy, startlag.ArrangementId, Globals.clientNameMl);
                }
                count = resultatNy.Count;
                return true;
            }
            catch (Exception ex)
            {
                // If the exception comes after verification, count still holds the value that
                // verifyFileAndScore set.
                sendError?.Invoke("TalsaZo.Convert:saveScoreToDb: " + ex.ToString());
                return false;
            }
        }

        /// <summary>
        /// Returns false only when the files cannot be read or an exception is thrown. A score that
        /// fails a check is logged and has its upload flag cleared, and the method still returns
        /// true. On return, count is the number of scores still flagged for upload.
        /// </summary>
        public bool verifyFileAndScore(SfpDbWcfProxy.SfpDbWcfProxy dbClient, SyneTro.StartLag startlag, string directory, string filePattern, out string errorMsg, out int count, out List<Score> scoreList)
        {
            errorMsg = String.Empty;
            count = 0;
            scoreList = new List<Score>();
            try
            {
                // Reads every matching file in the directory, filtered by the start-group number.
                // A null result means reading failed.
                List<Scorelist> scorelist = mlIo.readScoreFromAllFiles(directory, filePattern, startlag.nr);
                if (scorelist == null)
                {
                    logError("Det oppsto en feil under lesing av resultatfiler.", ref errorMsg);
                    return false;
                }

                //Get distinctive scores
                List<Score> scoreD = new List<Score>();
                foreach (Scorelist score in scorelist)
                {
                    // A file adds scores only when it holds exactly one event with exactly one
                    // relay. Any other file is skipped without a message.
                    if (score.Event.Count == 1 && score.Event[0].Relay.Count == 1)
                    {
                        scoreD.AddRange(score.Event[0].Relay[0].Score);
                    }
                }

                //Get distinctive scores from MeyTo - startno (id) is unique
                scoreList = scoreD.GroupBy(p => p.Snr).Select(g => g.First()).ToList();

                // No scores means nothing to verify. This counts as success with count 0.
                if (scoreList.Count == 0) { return true; }

                foreach (Score score in scoreList)
                {
                    // A start number of zero or less cannot match an entry and is rejected without
                    // asking the server.
                    if (score.Snr > 0)
                    {
                        // Makes one server request per score, so the time taken grows with the
                        // number of scores.
                        ResultatViewElTgtVerification resElTgt = dbClient.getElTgtResInfo(score.Snr);
                        // A null result means the server returned no entry for this start number.
                        if (resElTgt.resultat != null)
                        {
                            // Attached before the start-group check, so saveScoreToDb can use the
                            // exercise definition and result for every score that stays
                            // uploadable.
                            score.elTgtResInfo = resElTgt;

                            if (resElTgt.resultat.startLagId == startlag.Id)
                            {
                                Int32 availCount = 0;
                                // For DNF, DNS or DSQ, missing shots are padded with zeros instead
                                // of failing the check. The shot-count and shot-content checks
                                // both run, so one score can log two messages.
                                if (!verifyShotCount(score, resElTgt.shotCountMax, score.Rem == Rem.DNF || score.Rem == Rem.DNS || score.Rem == Rem.DSQ, out availCount))
                                {
                                    logError("Startlag: " + startlag.nr.ToString() + ", StPlass: " + score.FP +
                                        ". Ikke samsvar mellom antall registrerte skudd(" + availCount.ToString() +
                                        ") og valgt øvelse.(" + resElTgt.shotCountMax.ToString() + ")", ref errorMsg);
                                    score.upload = false;
                                }

                                string shotInfo;
                                if (!verifyShotContent(score, out shotInfo))
                                {
                                    logError("Startlag: " + startlag.nr.ToString() + ", StPlass: " + score.FP +
                                        ". Flg skudd er ikke lesbare: " + shotInfo, ref errorMsg);
                                    score.upload = false;
                                }
                                
                            }
                            else
                            {
                                logError("Startlag: " + startlag.nr.ToString() + ", StPlass: " + score.FP +
                                    ", resultatId: " + score.Snr.ToString() +
                                    ". Det er ikke samsvar mellom påmelding og valgt startlag.", ref errorMsg);
                                score.upload = false;
                            }
                        }
                        else
                        {
                            logError("Startlag: " + startlag.nr.ToString() + ", StPlass: " + score.FP +
                                ", resultatId: " + score.Snr.ToString() +
                                ". Det oppsto et problem ved henting av påmeldingen fra serveren.", ref errorMsg);
                            score.upload = false;
                        }
                    }
                    else
                    {
                        logError("Startlag: " + startlag.nr.ToString() + ", StPlass: " + score.FP +
                            ", resultatId: " + score.Snr.ToString() +
                            ". Ugyldig resultatId.", ref errorMsg);
                        score.upload = false;
                    }
                }

                // Counts only the scores whose upload flag is still set after all the checks.
                if (scoreList.Any(p => p.upload))
                {
                    count = scoreList.Where(p => p.upload).Count();
                }


                return true;
            }
            catch (Exception ex)
            {
                sendError?.Invoke("TalsaZo.Convert:verifyFileAndScore: " + ex.ToString());
                return false;
            }
        }

        /// <summary>
        /// Joins messages with CRLF. The first message replaces the empty text, and later empty
        /// messages add nothing. For example, "A" then "B" gives "A\r\nB".
        /// </summary>
        private void logError(string str, ref string errorLog)
        {
            try
            {
                if (errorLog.Equals(String.Empty))
                {
                    errorLog = str;
                }
                else if (!str.Equals(String.Empty))
                {
                    errorLog = errorLog + "\r\n" + str;
                }
            }
            catch (Exception ex)
            {
                sendError?.Invoke("TalsaZo.Convert:logError: " + ex.ToString());
            }
        }

        /// <summary>
        /// Every shot's value must parse as a whole number. errorMsg lists the numbers of the
        /// unreadable shots, for example "3;7;", and any entry makes the method return false.
        /// </summary>
        private bool verifyShotContent(Score score, out string errorMsg)
        {
            errorMsg = String.Empty;
            Int32 intCache = 0;
            try
            {
                foreach (Series series in score.Series)
                {
                    foreach (Shots skudd in series.Shots)
                    {
                        if (!Int32.TryParse(skudd.Vm, out intCache))
                        {
                            errorMsg += skudd.Nr.ToString() + ";";
                        }
                    }
                }
                if (!errorMsg.Equals(String.Empty))
                {
                    return false;
                }
                else
                {
                    return true;
                }
            }
            catch (Exception ex)
            {
                sendError?.Invoke("TalsaZo.Convert:verifyShotContent: " + ex.ToString());
                return false;
            }
            

        }



        /// <summary>
        /// Verifies that the number of shots feed is equal to number of shots expected according to exercise
        /// </summary>
        /// <param name="score">ml-Score</param>
        /// <param name="shotCountMax">expected</param>
        /// <param name="addMissingShots">If a person has not done all shots add missing shots should be true </param>
        /// <param name="shotCountAvail">show number of shots available in file</param>
        private bool verifyShotCount(Score score, Int32 shotCountMax, bool addMissingShots, out Int32 shotCountAvail)
        {
            // Counts shots across all series in the score.
            shotCountAvail = 0;
            try
            {
                foreach (BelnoLin.ScorelistFormat.Series series in score.Series)
                {
                    shotCountAvail += series.Shots.Count();
                }

                // With padding allowed, 45 shots against an expected 60 adds one new series of 15
                // shots valued "0", and the method returns true. If there are more shots than
                // expected, the loop adds nothing, an empty series is appended and the method
                // still returns true.
                if (shotCountAvail != shotCountMax & addMissingShots)
                {
                    BelnoLin.ScorelistFormat.Series series = new Series();
                    for (Int32 i = 0; i < shotCountMax - shotCountAvail; i++)
                    {
                        // Padding shots set only the value "0", so they pass the content check and
                        // add nothing to the sums.
                        series.Shots.Add(new Shots() { Vm = "0" });
                    }
                    score.Series.Add(series);
                }
                else if (shotCountAvail != shotCountMax)
                {
                    // Without padding, any difference in count fails. The caller then reports the
                    // available and expected counts.
                    return false;
                }
                return true;
            }
            catch (Exception ex)
            {
                sendError?.Invoke("TalsaZo.Convert:verifyShotCount: " + ex.ToString());
                return false;
            }
        }
    }
}
