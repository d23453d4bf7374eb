/*
 * Merges result records from the database into a start-list file for an electronic target system,
 * and reads that system's score file back so the scores can be uploaded as results. The start-list
 * path runs from the public createStartlist, which finds the current files, to the overload that
 * merges entries, and then writes the file. The score path runs from saveScoreToDb to
 * verifyFileAndScore, which reads and groups shots and keeps only entries whose shot count matches
 * the database. saveScoreToDb then rebuilds each kept result series by series through the shared
 * ResultConv and sends them all in one database call. Exceptions go to the static sendError event,
 * and per-entry problems go into a CRLF-joined errorMsg through logError.
 */
using WelveVio;
using SyneTro;
using SfpDbWcfProxy;
using VelneVel;
using System;
using System.Collections.Generic;
using System.Linq;

namespace WelleRel {
    public class Convert {

        /// <summary>
        /// Created once in the constructor and shared by every method for file lookup and for
        /// reading and writing files.
        /// </summary>
        private SiusIo siusIo;
        /// <summary>
        /// Shared helper that turns a group of shots into a series string, a sum, an inner count
        /// and XY data, and sets rank and per-shot fields on a result.
        /// </summary>
        private NorveRo.ResultConv resCalc;

        /// <summary>
        /// Static, so one subscriber receives errors from every Convert instance. Each catch raises
        /// it only when someone is subscribed, with the class and method name prefixed to the
        /// exception text.
        /// </summary>
        public static event message sendError;

        public Convert() {
            this.siusIo = new SiusIo();
            this.resCalc = new NorveRo.ResultConv();
        }

        /// <summary>
        /// Returns false when the current files can't be found, when the merge reports an error,
        /// when writing fails, or when anything throws. fileName is the XML file path once lookup
        /// succeeds, even if a later step fails.
        /// </summary>
        public bool createStartlist(StartLag startlag, List<ResultatViewElTgt> resultat, string path, string esKey, out string fileName) {
            fileName = string.Empty;
            try {
                string txtFile, xmlFile, fileDir;
                if (!siusIo.getCurrentFiles(esKey, path, out txtFile, out xmlFile, out fileDir)) {
                    return false;
                }
                fileName = xmlFile;

                bool error;
                // Passing the XML file makes the merge start from what is already in that file, so
                // entries with no matching result in this call are kept.
                List<StartEntry> startList = createStartlist(startlag, resultat, xmlFile, out error);
                if (error) {
                    return false;
                }
                if (siusIo.writeStartlistToFile(xmlFile, startList)) {
                    return true;
                } else {
                    return false;
                }
            } catch (Exception _err) {
                if (sendError != null)
                    sendError("WelleRel.Convert:createStartlist: " + _err.ToString());
                return false;
            }
        }

        /// <summary>
        /// The error flag from reading the file is passed straight through: if the read sets it,
        /// the merge still runs over the returned list and error stays true. Entries are matched by
        /// StNr equal to the result id; a match is updated in place, and a miss is appended as a
        /// new entry.
        /// </summary>
        public List<StartEntry> createStartlist(StartLag startlag, List<ResultatViewElTgt> resultat, string startListFile, out bool error) {
            error = false;
            try {
                List<StartEntry> startList = siusIo.readStartlistFromFile(startListFile, out error);
                foreach (ResultatViewElTgt res in resultat) {
                    // Any followed by First scans the list twice; if several entries share one
                    // StNr, only the first is updated.
                    if (startList.Any(p => { return p.StNr == res.id; })) {
                        StartEntry start = startList.First(p => { return p.StNr == res.id; });
                        start.Firstname = res.fnavn.Truncate(15);
                        start.Name = res.enavn.Truncate(18);
                        // An updated entry gets the initial and a dot with no space, plus up to 18
                        // surname characters. For "ola" and "Nordmann" this gives "O.Nordmann".
                        // Substring(0, 1) throws on an empty first name, which lands in the catch
                        // and discards the whole list.
                        start.SCBDName = res.fnavn.Substring(0, 1).ToUpper() + "." + res.enavn.Truncate(18);
                        start.NAT = res.klasse;
                        start.Team = res.klubbNavn.Truncate(20);
                        // The quoted colon is printed as is instead of the culture's time
                        // separator, so a relay at 14:05 always gives "14:05".
                        start.StartTime = startlag.dato.ToString("HH':'mm");
                        // The same firing-point number goes into a ushort and a byte. In the
                        // default unchecked context a value of 300 keeps 300 in Target but becomes
                        // 44 in BoxTargetNo.
                        start.Target = (ushort) res.standplass;
                        start.Relay = (byte) startlag.nr;
                        start.BoxTargetNo = (byte) res.standplass;
                    } else {
                        StartEntry start = new StartEntry();
                        start.StNr = res.id;
                        start.Firstname = res.fnavn.Truncate(15);
                        start.Name = res.enavn.Truncate(18);
                        // New entries get the initial, a dot and a space, plus up to 17 surname
                        // characters ("O. Nordmann"). The short name comes out one character
                        // longer than for updated entries.
                        start.SCBDName = res.fnavn.Substring(0, 1).ToUpper() + ". " + res.enavn.Truncate(17);
                        start.NAT = res.klasse;
                        start.Team = res.klubbNavn.Truncate(20);
                        start.StartTime = startlag.dato.ToString("HH':'mm");
                        start.Target = (ushort) res.standplass;
                        start.Relay = (byte) startlag.nr;
                        start.BoxTargetNo = (byte) res.standplass;
                        startList.Add(start);
                    }
                }
                return startList;
            } catch (Exception _err) {
                if (sendError != null)
                    sendError("WelleRel.Convert:createStartlist: " + _err.ToString());
                // When this fails it returns an empty list and sets error to true.
                error = true;
                return new List<StartEntry>();
            }
        }

        /// <summary>
        /// Returns true with count 0 when no entry passed verification. If any series calculation
        /// fails, it returns false before the database call, so nothing is uploaded, not even
        /// results already rebuilt.
        /// </summary>
        public bool saveScoreToDb(SfpDbWcfProxy.SfpDbWcfProxy dbClient, StartLag startlag, string path, string esKey, out string errorMsg, out int count, out string fileName) {
            errorMsg = string.Empty;
            count = 0;
            fileName = string.Empty;

            try {
                Dictionary<SiusResult, List<ScoreEntry>> scoreDict = new Dictionary<SiusResult, List<ScoreEntry>>();
                // scoreDict is replaced by the out value; it holds only results whose shot count
                // matched and whose database record loaded.
                if (!verifyFileAndScore(dbClient, startlag, path, esKey, out errorMsg, out scoreDict, out fileName)) {
                    return false;
                }
                List<Resultat> resultatList = new List<Resultat>();
                foreach (KeyValuePair<SiusResult, List<ScoreEntry>> kvp in scoreDict) {
                    // Every uploaded result is marked with the exercise's target and an empty
                    // mlCal before its values are rebuilt.
                    kvp.Key.elTgtResInfo.resultat.mlCal = string.Empty;
                    kvp.Key.elTgtResInfo.resultat.mlTarget = kvp.Key.elTgtResInfo.ovelseDef.mlTarget;
                    kvp.Key.elTgtResInfo.resultat.mlIsMl = true;
                    int seriesCount = 0;
                    int totalSum = 0;
                    int totalInner = 0;
                    int delSum1 = 0;
                    int delSum2 = 0;
                    int delSum3 = 0;
                    int delSum4 = 0;
                    int delSum5 = 0;
                    int delSum6 = 0;
                    List<ScoreEntry> currSeries = new List<ScoreEntry>();
                    // Runs before the loop appends to the result's series, part-sum, inner and XY
                    // strings with +=. Those fields grow from whatever state this call leaves them
                    // in.
                    resCalc.deleteResultValues(kvp.Key.elTgtResInfo.resultat);
                    // Shots are taken in time order and cut into series of skuddpserie shots. With
                    // 10 per series, 60 shots give 6 series. Leftover shots that don't fill a
                    // series are never scored. A skuddpserie of 0 gives no series, since the count
                    // is at least 1 after each add.
                    foreach (ScoreEntry entry in kvp.Value.OrderBy(p => p.TimeSinceBegCY)) {
                        currSeries.Add(entry);
                        if (currSeries.Count == kvp.Key.elTgtResInfo.ovelseDef.skuddpserie) {
                            seriesCount += 1;
                            int seriesSum;
                            int inner;
                            string seriesXyString = string.Empty;
                            string resSiusSerie;
                            string errors;
                            // Warnings from a successful call are still added to errorMsg. A
                            // failed call ends the whole upload.
                            if (!resCalc.getSiusSeries(currSeries, out resSiusSerie, out seriesSum, out inner, out seriesXyString, out errors)) {
                                logError(errors, ref errorMsg);
                                return false;
                            } else {
                                logError(errors, ref errorMsg);
                            }
                            currSeries.Clear();
                            totalSum += seriesSum;
                            totalInner += inner;

                            // Parts are chosen by running totals of series per part. With 2 series
                            // in part 1 and 4 in part 2, series 1–2 go to part 1 and series 3–6 to
                            // part 2. Series past the sum of all six parts count toward totalSum
                            // but join no part.
                            if (seriesCount <= kvp.Key.elTgtResInfo.ovelseDef.serierpdelovelse1) {
                                delSum1 += seriesSum;
                                kvp.Key.elTgtResInfo.resultat.serierDelOvelse1 += resSiusSerie + ";";
                                kvp.Key.elTgtResInfo.resultat.delsumDelOvelse1 += seriesSum.ToString() + ";";
                                kvp.Key.elTgtResInfo.resultat.innertreffDelOvelse1 += inner.ToString() + ";";
                                kvp.Key.elTgtResInfo.resultat.mlXyDelOvelse1 += seriesXyString + ";";
                            } else if (seriesCount <= kvp.Key.elTgtResInfo.ovelseDef.serierpdelovelse1 + kvp.Key.elTgtResInfo.ovelseDef.serierpdelovelse2) {
                                delSum2 += seriesSum;
                                kvp.Key.elTgtResInfo.resultat.serierDelOvelse2 += resSiusSerie + ";";
                                kvp.Key.elTgtResInfo.resultat.delsumDelOvelse2 += seriesSum.ToString() + ";";
                                kvp.Key.elTgtResInfo.resultat.innertreffDelOvelse2 += inner.ToString() + ";";
                                kvp.Key.elTgtResInfo.resultat.mlXyDelOvelse2 += seriesXyString + ";";
                            } else if (seriesCount <= kvp.Key.elTgtResInfo.ovelseDef.serierpdelovelse1 + kvp.Key.elTgtResInfo.ovelseDef.serierpdelovelse2 + kvp.Key.elTgtResInfo.ovelseDef.serierpdelovelse3) {
                                delSum3 += seriesSum;
                                kvp.Key.elTgtResInfo.resultat.serierDelOvelse3 += resSiusSerie + ";";
                                kvp.Key.elTgtResInfo.resultat.delsumDelOvelse3 += seriesSum.ToString() + ";";
                                kvp.Key.elTgtResInfo.resultat.innertreffDelOvelse3 += inner.ToString() + ";";
                                kvp.Key.elTgtResInfo.resultat.mlXyDelOvelse3 += seriesXyString + ";";
                            } else if (seriesCount <= kvp.Key.elTgtResInfo.ovelseDef.serierpdelovelse1 + kvp.Key.elTgtResInfo.ovelseDef.serierpdelovelse2 + kvp.Key.elTgtResInfo.ovelseDef.serierpdelovelse3 + kvp.Key.elTgtResInfo.ovelseDef.serierpdelovelse4) {
                                delSum4 += seriesSum;
                                kvp.Key.elTgtResInfo.resultat.serierDelOvelse4 += resSiusSerie + ";";
                                kvp.Key.elTgtResInfo.resultat.delsumDelOvelse4 += seriesSum.ToString() + ";";
                                kvp.Key.elTgtResInfo.resultat.innertreffDelOvelse4 += inner.ToString() + ";";
                                kvp.Key.elTgtResInfo.resultat.mlXyDelOvelse4 += seriesXyString + ";";
                            } else if (seriesCount <= kvp.Key.elTgtResInfo.ovelseDef.serierpdelovelse1 + kvp.Key.elTgtResInfo.ovelseDef.serierpdelovelse2 + kvp.Key.elTgtResInfo.ovelseDef.serierpdelovelse3 + kvp.Key.elTgtResInfo.ovelseDef.serierpdelovelse4 + kvp.Key.elTgtResInfo.ovelseDef.serierpdelovelse5) {
                                delSum5 += seriesSum;
                                kvp.Key.elTgtResInfo.resultat.serierDelOvelse5 += resSiusSerie + ";";
                                kvp.Key.elTgtResInfo.resultat.delsumDelOvelse5 += seriesSum.ToString() + ";";
                                kvp.Key.elTgtResInfo.resultat.innertreffDelOvelse5 += inner.ToString() + ";";
                                kvp.Key.elTgtResInfo.resultat.mlXyDelOvelse5 += seriesXyString + ";";
                            } else if (seriesCount <= kvp.Key.elTgtResInfo.ovelseDef.serierpdelovelse1 + kvp.Key.elTgtResInfo.ovelseDef.serierpdelovelse2 + kvp.Key.elTgtResInfo.ovelseDef.serierpdelovelse3 + kvp.Key.elTgtResInfo.ovelseDef.serierpdelovelse4 + kvp.Key.elTgtResInfo.ovelseDef.serierpdelovelse5 + kvp.Key.elTgtResInfo.ovelseDef.serierpdelovelse6) {
                                delSum6 += seriesSum;
                                kvp.Key.elTgtResInfo.resultat.serierDelOvelse6 += resSiusSerie + ";";
                                kvp.Key.elTgtResInfo.resultat.delsumDelOvelse6 += seriesSum.ToString() + ";";
                                kvp.Key.elTgtResInfo.resultat.innertreffDelOvelse6 += inner.ToString() + ";";
                                kvp.Key.elTgtResInfo.resultat.mlXyDelOvelse6 += seriesXyString + ";";
                            }
                        }
                    }
                    // Totals and part sums are set only after every series has been added, and
                    // they overwrite earlier values instead of adding to them.
                    kvp.Key.elTgtResInfo.resultat.totinnertreff = totalInner;
                    kvp.Key.elTgtResInfo.resultat.totsum = totalSum;
                    kvp.Key.elTgtResInfo.resultat.sumDelOvelse1 = delSum1;
                    kvp.Key.elTgtResInfo.resultat.sumDelOvelse2 = delSum2;
                    kvp.Key.elTgtResInfo.resultat.sumDelOvelse3 = delSum3;
                    kvp.Key.elTgtResInfo.resultat.sumDelOvelse4 = delSum4;
                    kvp.Key.elTgtResInfo.resultat.sumDelOvelse5 = delSum5;
                    kvp.Key.elTgtResInfo.resultat.sumDelOvelse6 = delSum6;
                    // These two helper calls happen only after all sums and series strings are in
                    // place on the result.
                    resCalc.saveRangSeries(kvp.Key.elTgtResInfo.resultat, kvp.Key.elTgtResInfo.ovelseDef);
                    resCalc.getPerTreffRangStr(kvp.Key.elTgtResInfo.resultat);
                    // Every uploaded result is set to complete and every other status is cleared.
                    // Verification has already required the shot count to equal the exercise
                    // maximum.
                    kvp.Key.elTgtResInfo.resultat.statcomplete = true;
                    kvp.Key.elTgtResInfo.resultat.statincomplete = false;
                    kvp.Key.elTgtResInfo.resultat.statinit = false;
                    kvp.Key.elTgtResInfo.resultat.statdnf = false;
                    kvp.Key.elTgtResInfo.resultat.statdns = false;
                    kvp.Key.elTgtResInfo.resultat.statdsq = false;
                    resultatList.Add(kvp.Key.elTgtResInfo.resultat);
                }
                // The database is called only when something is to be sent, tagged with the
                // event's ArrangementId and this client's name.
                if (resultatList.Count > 0) {
                    dbClient.updateMultResultat(resultatList, startlag.ArrangementId, Globals.clientNameSius);
                }
                count = resultatList.Count;
                return true;
            } catch (Exception _err) {
                if (sendError != null)
                    sendError("WelleRel.Convert:saveScoreToDb: " + _err.ToString());
                return false;
            }
        }

        /// <summary>
        /// Returns true even when some or all entries are rejected. Rejections appear only in
        /// errorMsg, and scoreDict holds just the accepted ones. It returns false only when file
        /// lookup fails, the score file can't be read, or something throws.
        /// </summary>
        public bool verifyFileAndScore(SfpDbWcfProxy.SfpDbWcfProxy dbClient, StartLag startlag, string path, string esKey, out string errorMsg, out Dictionary<SiusResult, List<ScoreEntry>> scoreDict, out string fileName) {
            errorMsg = string.Empty;
            scoreDict = new Dictionary<SiusResult, List<ScoreEntry>>();
            fileName = string.Empty;
            try {
                string txtFile, xmlFile, fileDir;
                if (!siusIo.getCurrentFiles(esKey, path, out txtFile, out xmlFile, out fileDir)) {
                    return false;
                }
                // Unlike the start list, scores come from the text file, so fileName here is that
                // path.
                fileName = txtFile;

                bool error;
                List<ScoreEntry> scores = siusIo.readScoreFromFile(txtFile, out error);
                if (error) {
                    logError("Det oppsto en feil under lesing av resultatfilen.", ref errorMsg);
                    return false;
                }
                Dictionary<SiusResult, List<ScoreEntry>> results = new Dictionary<SiusResult, List<ScoreEntry>>();
                // Only shots whose start number is a result id on this relay are considered, so
                // shots from other relays or unknown ids are dropped silently.
                List<int> resIdList = dbClient.getResultatByStartLag(startlag.Id).Select(p => { return p.Id; }).ToList();
                // Keeps match shots whose InsDel isn't 2, grouped by start number. Each group
                // becomes one key, with firing point and relay taken from its first shot.
                foreach (IGrouping<int, ScoreEntry> scoreGroup in scores.Where(p => { return p.MatchShot && p.InsDel != 2 && resIdList.Contains(p.StartNr); }).GroupBy(p => { return p.StartNr; })) {
                    ScoreEntry s = scoreGroup.First();
                    results.Add(new SiusResult() { //Id == 0 => ugyldig
                        resId = s.StartNr,
                        skiveNr = (int)s.FiringPoint,
                        startLagNr = s.Relay
                    }, scoreGroup.ToList());
                }
                foreach (KeyValuePair<SiusResult, List<ScoreEntry>> res in results) {
                    if (res.Key.resId > 0) {
                        ResultatViewElTgtVerification elTgt = dbClient.getElTgtResInfo(res.Key.resId);
                        if (elTgt.resultat != null) {
                            res.Key.elTgtResInfo = elTgt;
                            // The count must match exactly; 58 shots against a maximum of 60
                            // rejects the entry with a message naming both numbers.
                            if (res.Value.Count == elTgt.shotCountMax) {
                                scoreDict.Add(res.Key, res.Value);
                            } else {
                                logError("StPlass: " + res.Key.skiveNr.ToString() + ". Ikke samsvar mellom antall registrerte skudd(" + res.Value.Count.ToString() + ") og valgt øvelse.(" + elTgt.shotCountMax.ToString() + ")", ref errorMsg);
                                res.Key.upload = false;
                            }
                        } else {
                            logError("StPlass: " + res.Key.skiveNr.ToString() + ", resultatId: " + res.Key.resId.ToString() + ". Det oppsto et problem ved henting av påmeldingen fra serveren.", ref errorMsg);
                            res.Key.upload = false;
                        }
                    } else {
                        logError("StPlass: " + res.Key.skiveNr.ToString() + ", resultatId: " + res.Key.resId.ToString() + ". Ugyldig resultatId.", ref errorMsg);
                        res.Key.upload = false;
                    }
                }
                return true;
            } catch (Exception _err) {
                if (sendError != null)
                    sendError("WelleRel.Convert:verifyFileAndScore: " + _err.ToString());
                return false;
            }

        }

        /// <summary>
        /// Joins messages with CRLF. An empty message is skipped once the log has text. A null log
        /// makes Equals throw, which is reported through sendError and leaves the log unchanged.
        /// </summary>
        private void logError(string str, ref string errorLog) {
            try {
                if (errorLog.Equals(string.Empty)) {
                    errorLog = str;
                } else if (!str.Equals(string.Empty)) {
                    errorLog = errorLog + "\r\n" + str;
                }
            } catch (Exception _err) {
                if (sendError != null)
                    sendError("WelleRel.Convert:logError: " + _err.ToString());
            }
        }
    }
}
