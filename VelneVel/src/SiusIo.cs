/*
 * Finds, reads and writes the semicolon-separated score and start-list files, all in Windows code
 * page 1252. getCurrentFiles reads the DataPath entry of siusdata.ini in a base directory and
 * builds both file paths from a key. The two readers then turn each line with the expected column
 * count into a ScoreEntry or StartEntry, and writeStartlistToFile writes start entries back in the
 * same column order. Exceptions never escape the public methods: each one reports the exception
 * text through the shared static sendError event and returns false or an empty list.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Text;

namespace VelneVel
{
    public class SiusIo
    {
        /// <summary>
        /// A line must have exactly this many columns. Split keeps empty pieces, so a start-list
        /// line needs 16 separators, and a trailing semicolon adds an 18th field that gets the line
        /// rejected.
        /// </summary>
        private readonly byte startFieldCount = 17;
        private readonly byte scoreFieldCount = 28;
        private readonly char sep = ';';
        private readonly string siusKeyDataPath = "DataPath";
        private readonly string siusConfFile = "siusdata.ini";

        /// <summary>
        /// Static, so one subscription receives errors from every instance; with no subscriber the
        /// error text is dropped.
        /// </summary>
        public static event WelveVio.message sendError;

        public bool getCurrentFiles(string esKey, string baseDirectory, out string scoreFile, out string startListFile, out string siusDataDir)
        {
            // The out values are cleared first so the missing-ini return leaves them empty.
            scoreFile = string.Empty;
            startListFile = string.Empty;
            siusDataDir = string.Empty;

            try
            {
                // A trailing backslash is added so plain concatenation forms the ini path, for
                // example D:\run becomes D:\run\siusdata.ini.
                if (!baseDirectory.EndsWith("\\"))
                    baseDirectory += "\\";

                if (!File.Exists(baseDirectory + siusConfFile))
                    return false;

                // If the key is absent the value is empty, so dataDir becomes a lone backslash and
                // the method still returns true with paths built on it.
                string dataDir = getConfValue(baseDirectory + siusConfFile, siusKeyDataPath);
                if (!dataDir.EndsWith("\\"))
                    dataDir += "\\";
                siusDataDir = dataDir;

                // With esKey ABC and DataPath D:\data the paths are D:\data\ABC.csv and
                // D:\data\ABC_stl.csv.
                scoreFile = dataDir + esKey + ".csv";
                startListFile = dataDir + esKey + "_stl.csv";

                return true;
            }
            catch (Exception ex)
            {
                sendError?.Invoke("VelneVel.SiusIo:getCurrentFiles: " + ex.ToString());
                return false;
            }
        }

        /// <summary>
        /// Returns the value of the first line that, after trimming, starts with the key followed
        /// by a space, an equals sign and a space. Other spacing such as DataPath=D:\data does not
        /// match, and no match or a read error gives an empty string.
        /// </summary>
        private string getConfValue(string filename, string key)
        {
            try
            {
                string keyFull = key + " = ";
                string[] allLines = File.ReadAllLines(filename);
                foreach (string line in allLines)
                    if (line.Trim().StartsWith(keyFull))
                        return line.Replace(keyFull, string.Empty).Trim();
                return string.Empty;
            }
            catch (Exception ex)
            {
                sendError?.Invoke("VelneVel.SiusIo:getConfValue: " + ex.ToString());
                return string.Empty;
            }
        }

        /// <summary>
        /// A missing file returns an empty list with error false, the same result as an empty file.
        /// </summary>
        public List<ScoreEntry> readScoreFromFile(string filename, out bool error)
        {
            error = false;
            try
            {
                List<ScoreEntry> scoresListe = new List<ScoreEntry>();
                if (!File.Exists(filename))
                    return scoresListe;

                ScoreEntry entry;
                // ReadLines streams the file line by line instead of loading it all at once.
                foreach (string lineRaw in File.ReadLines(filename, Encoding.GetEncoding(1252)))
                {
                    string[] fields = lineRaw.Split(sep);
                    // Lines without exactly 28 fields, blank lines included, are skipped and set
                    // error, but reading goes on.
                    if (fields.Length == scoreFieldCount)
                    {
                        entry = new ScoreEntry();
                        // Integer fields use the current culture. Any field that fails to parse
                        // throws, and the catch returns a new empty list, dropping entries already
                        // read, while error keeps whatever value it had so far.
                        entry.StartNr = int.Parse(fields[00]);
                        // The value is parsed with the invariant culture, so the dot is the
                        // decimal separator whatever the current culture is. Floor keeps the
                        // whole part, so "9.7" gives 9.
                        entry.PrimaryScore = (int)Math.Floor(float.Parse(fields[01], NumberStyles.Float, CultureInfo.InvariantCulture));
                        // Only the exact text 1 gives true; 0, an empty field or any other text
                        // gives false.
                        entry.MatchShot = fields[02].Equals("1") ? true : false;
                        entry.FiringPoint = ushort.Parse(fields[03]);
                        entry.SecondaryScore = float.Parse(fields[04], NumberStyles.Float, CultureInfo.InvariantCulture);
                        entry.Divisions = ushort.Parse(fields[05]);
                        entry.Time = fields[06];
                        entry.InnerTen = fields[07].Equals("1") ? true : false;
                        entry.X = fields[08];
                        entry.Y = fields[09];                       
                        entry.InTime = fields[10].Equals("1") ? true : false;
                        entry.TimeSinceChange = float.Parse(fields[11], NumberStyles.Float, CultureInfo.InvariantCulture);
                        entry.SweepDirection = byte.Parse(fields[12]);
                        entry.Demonstration = byte.Parse(fields[13]);
                        entry.Shoot = byte.Parse(fields[14]);
                        entry.Practice = byte.Parse(fields[15]);
                        entry.InsDel = byte.Parse(fields[16]);
                        entry.TotalKind = byte.Parse(fields[17]);
                        entry.Group = byte.Parse(fields[18]);
                        entry.FireKind = byte.Parse(fields[19]);
                        entry.LogEvent = uint.Parse(fields[20]);
                        entry.LogType = byte.Parse(fields[21]);
                        entry.TimeSinceBegCY = ulong.Parse(fields[22]);
                        entry.Relay = uint.Parse(fields[23]);
                        entry.Weapon = byte.Parse(fields[24]);
                        entry.Position = byte.Parse(fields[25]);
                        entry.TargetId = uint.Parse(fields[26]);
                        entry.ExternalNumber = ushort.Parse(fields[27]);
                        scoresListe.Add(entry);
                    } else {
                        error = true;
                    }
                }

                return scoresListe;
            }
            catch (Exception ex)
            {
                sendError?.Invoke("VelneVel.SiusIo:readScoreFromFile: " + ex.ToString());
                return new List<ScoreEntry>();
            }
        }

        /// <summary>
        /// Works the same way as readScoreFromFile for the 17-column start list, including the
        /// missing-file, wrong-count and parse-failure cases.
        /// </summary>
        public List<StartEntry> readStartlistFromFile(string filename, out bool error)
        {
            error = false;
            try
            {
                List<StartEntry> startListe = new List<StartEntry>();
                if (!File.Exists(filename))
                    return startListe;

                StartEntry entry;
                foreach (string lineRaw in File.ReadLines(filename, Encoding.GetEncoding(1252)))
                {
                    string[] fields = lineRaw.Split(sep);
                    if (fields.Length == startFieldCount)
                    {
                        entry = new StartEntry();
                        entry.IDNo = fields[00];
                        // A non-numeric start number, or an out-of-range value such as 300 in a
                        // byte column, throws and empties the whole result.
                        entry.StNr = int.Parse(fields[01]);
                        entry.Name = fields[02];
                        entry.Firstname = fields[03];
                        entry.SCBDName = fields[04];
                        entry.NAT = fields[05];
                        entry.FirerCat = byte.Parse(fields[06]);
                        entry.Group = byte.Parse(fields[07]);
                        entry.Team = fields[08];
                        entry.Bay = fields[09];
                        entry.Target = ushort.Parse(fields[10]);
                        entry.Relay = byte.Parse(fields[11]);
                        entry.StartTime = fields[12];
                        entry.BoxTargetNo = byte.Parse(fields[13]);
                        entry.LaneActive = byte.Parse(fields[14]);
                        entry.QualificationTotal = byte.Parse(fields[15]);
                        entry.DuellDefined = byte.Parse(fields[16]);
                        startListe.Add(entry);
                    } else {
                        error = true;
                    }
                }

                return startListe;
            }
            catch (Exception ex)
            {
                sendError?.Invoke("VelneVel.SiusIo:readStartlistFromFile: " + ex.ToString());
                return new List<StartEntry>();
            }
        }

        /// <summary>
        /// Writes one line per entry, with columns in the order readStartlistFromFile expects,
        /// joined by semicolons with no quoting. A string field that contains a semicolon shifts
        /// the columns, so that line no longer has 17 fields when read back.
        /// </summary>
        public bool writeStartlistToFile(string filename, List<StartEntry> list)
        {
            try
            {
                StringBuilder sb = new StringBuilder();
                foreach (StartEntry entry in list)
                {
                    sb.Append(entry.IDNo + sep.ToString());
                    sb.Append(entry.StNr.ToString() + sep.ToString());
                    sb.Append(entry.Name + sep.ToString());
                    sb.Append(entry.Firstname + sep.ToString());
                    sb.Append(entry.SCBDName + sep.ToString());
                    sb.Append(entry.NAT + sep.ToString());
                    sb.Append(entry.FirerCat.ToString() + sep.ToString());
                    sb.Append(entry.Group.ToString() + sep.ToString());
                    sb.Append(entry.Team + sep.ToString());
                    sb.Append(entry.Bay + sep.ToString());
                    sb.Append(entry.Target.ToString() + sep.ToString());
                    sb.Append(entry.Relay.ToString() + sep.ToString());
                    sb.Append(entry.StartTime + sep.ToString());
                    sb.Append(entry.BoxTargetNo.ToString() + sep.ToString());
                    sb.Append(entry.LaneActive.ToString() + sep.ToString());
                    sb.Append(entry.QualificationTotal.ToString() + sep.ToString());
                    // The last column carries no separator, so each line holds exactly 16, and
                    // AppendLine ends it with the platform newline.
                    sb.AppendLine(entry.DuellDefined.ToString());
                }
                // Any existing file is replaced; an empty list writes an empty file and still
                // returns true.
                File.WriteAllText(filename, sb.ToString(), Encoding.GetEncoding(1252));

                return true;
            }
            catch (Exception ex)
            {
                sendError?.Invoke("VelneVel.SiusIo:writeStartlistToFile: " + ex.ToString());
                return false;
            }
        }
    }
}
