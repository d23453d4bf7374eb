#region using
using Newtonsoft.Json;
using System;
using System.IO;
using System.Collections.Generic;
using Util.DamienG.Security.Cryptography;
using System.Text;
using System.Security.Cryptography;
#endregion

namespace BelnoLin
{
    /// <summary>
    /// Reads and writes start lists and score lists as JSON, and stamps CRC32 checksums on relays.
    /// No method throws: every failure is reported through sendError and turns into null, false or
    /// 0.
    /// </summary>
    public class MlIo
    {
        /// <summary>Event for sending error messages</summary>
        public static event WelveVio.message sendError;
        /// <summary>
        /// Read a Scorelist from a json file
        /// </summary>
        /// <param name="filename">Filename for the Scorelist file</param>
        /// <returns>result</returns>
        public ScorelistFormat.Scorelist readScoreFromFile(string filename)
        {
            // Any failure, such as a missing file or malformed JSON, is reported and gives null,
            // so callers must check for null.
            try
            {
                using (StreamReader file = File.OpenText(filename))
                {
                    JsonSerializer serializer = new JsonSerializer();
                    // JSON properties that have no match in Scorelist are ignored, and properties
                    // missing from the JSON keep the defaults set in the constructors.
                    return (ScorelistFormat.Scorelist)serializer.Deserialize(file, typeof(ScorelistFormat.Scorelist));
                }
            }
            catch (Exception ex)
            {
                sendError?.Invoke($"BelnoLin.MlIo:readScoreFromFile: {ex.ToString()}");
                return null;
            }
        }
        /// <summary>
        /// Read all Scorelist for a given lag from a json file
        /// </summary>
        /// <param name="directory">Directory to look for the Scorelist files</param>
        /// <param name="filePattern">File pattern (* is any)</param>
        /// <param name="startLagNr">The schedulalg nr to start read from</param>
        /// <returns>List of scorelists</returns>
        public List<ScorelistFormat.Scorelist> readScoreFromAllFiles(string directory, string filePattern, int startLagNr)
        {
            // If any single file fails, the whole call returns null instead of the files read so
            // far.
            try
            {
                DirectoryInfo dir = new DirectoryInfo(directory);
                // A pattern that matches nothing gives an empty list, not null.
                FileInfo[] files = dir.GetFiles(filePattern);
                List<ScorelistFormat.Scorelist> lists = new List<ScorelistFormat.Scorelist>();
                foreach (FileInfo file in files)
                {
                    int lagNr;
                    // Files whose names don't fit the scorelist naming rule are skipped silently.
                    // Only files whose relay number equals startLagNr are read.
                    if (verifyScoreFile(file.FullName, out lagNr) && lagNr == startLagNr)
                    {
                        using (StreamReader stream = File.OpenText(file.FullName))
                        {
                            JsonSerializer serializer = new JsonSerializer();
                            // A file holding the JSON literal null adds a null entry to the list.
                            lists.Add((ScorelistFormat.Scorelist)serializer.Deserialize(stream, typeof(ScorelistFormat.Scorelist)));
                        }
                    }
                }
                return lists;
            }
            catch (Exception ex)
            {
                sendError?.Invoke($"BelnoLin.MlIo:readScoreFromAllFiles: {ex.ToString()}");
                return null;
            }
        }
        /// <summary>
        /// Read a Startlist from a json file
        /// </summary>
        /// <param name="filename">Filename for the Startlist file</param>
        /// <returns>result</returns>
        public StartlistFormat.StartList readStartlistFromFile(string filename)
        {
            try
            {
                // Any failure is reported and gives null.
                using (StreamReader file = File.OpenText(filename))
                {
                    JsonSerializer serializer = new JsonSerializer();
                    return (StartlistFormat.StartList)serializer.Deserialize(file, typeof(StartlistFormat.StartList));
                }
            }
            catch (Exception ex)
            {
                sendError?.Invoke($"BelnoLin.MlIo:readStartlistFromFile: {ex.ToString()}");
                return null;
            }
        }
        /// <summary>
        /// Write a Startlist to file
        /// </summary>
        /// <param name="startlist">The structure to be written</param>
        /// <param name="filename">Filename for the Startlist file</param>
        /// <returns>Operation succeeded</returns>
        public bool writeStartlistToFile(StartlistFormat.StartList startlist, string filename)
        {
            try
            {
                // CreateText overwrites an existing file. Leaving the using block flushes and
                // closes the writer, so the file is complete once true is returned.
                using (StreamWriter sw = File.CreateText(filename))
                {
                    JsonSerializer serializer = new JsonSerializer();
                    serializer.Serialize(sw, startlist);
                    return true;
                }
            }
            catch (Exception ex)
            {
                sendError?.Invoke($"BelnoLin.MlIo:writeStartlistToFile: {ex.ToString()}");
                return false;
            }
        }
        /// <summary>
        /// Add te CRC32 number for all Relay instances
        /// </summary>
        /// <param name="startlist">Te startlist to operate on</param>
        /// <returns>Operation succeeded</returns>
        public StartlistFormat.StartList addStartlistCrc32(StartlistFormat.StartList startlist)
        {
            // Changes the passed startlist in place and returns the same instance, or null on
            // failure, such as a null Event or Relay list.
            try
            {
                Crc32 crc32 = new Crc32();
                foreach (StartlistFormat.Event ei in startlist.Event)
                {
                    foreach (StartlistFormat.Relay ri in ei.Relay)
                    {
                        // Hashes the JSON of the relay's Name list, the same input
                        // createNamesCrc32 uses, so a stamped C32 can be checked by calling
                        // createNamesCrc32 on that relay's Name list.
                        ri.C32 = createCrc32(Newtonsoft.Json.JsonConvert.SerializeObject(ri.Name));
                    }
                }
                return startlist;
            }
            catch (Exception ex)
            {
                sendError?.Invoke($"BelnoLin.MlIo:addStartlistCrc32: {ex.ToString()}");
                return null;
            }
        }
        /// <summary>
        /// Create a crc32 for a Name list (in startlist)
        /// </summary>
        /// <param name="names">In a list of names</param>
        /// <returns>The crc32 number</returns>
        public ulong createNamesCrc32(List<StartlistFormat.Name> names)
        {
            try
            {
                Crc32 crc32 = new Crc32();
                // Properties serialize in declaration order and null strings are left out, so
                // reordering or renaming Name members changes every checksum.
                return createCrc32(Newtonsoft.Json.JsonConvert.SerializeObject(names));
            }
            catch (Exception ex)
            {
                sendError?.Invoke($"BelnoLin.MlIo:createNamesCrc32: {ex.ToString()}");
                // A failure returns 0, the same value as an unstamped C32.
                return UInt64.MinValue;
            }
        }
        /// <summary>
        /// Create a crc32 for an any string
        /// </summary>
        /// <param name="str">The input string</param>
        /// <returns>The crc32 number</returns>
        private ulong createCrc32(string str)
        {
            try
            {
                // The number is built from the decimal text of each hash byte joined in order. For
                // example, bytes 1, 2, 3, 4 give "1234", which becomes 1234. Four bytes give at
                // most 12 digits, so the number always fits in a ulong.
                Crc32 crc32 = new Crc32();
                string hash = string.Empty;
                // ASCII turns each non-ASCII character into '?', so names that differ only in such
                // characters get the same checksum.
                using (Stream stream = new MemoryStream(Encoding.ASCII.GetBytes(str)))
                    foreach (byte b in crc32.ComputeHash(stream)) hash += b.ToString();
                return ulong.Parse(hash);
            }
            catch (Exception ex)
            {
                sendError?.Invoke($"BelnoLin.MlIo:createCrc32: {ex.ToString()}");
                return UInt64.MinValue;
            }
        }
        /// <summary>
        /// Check if a filename is a a scorelist file and if so get the lagnr
        /// </summary>
        /// <param name="filename">The filename</param>
        /// <param name="lagNr">The retrieved lagnr</param>
        /// <returns></returns>
        private bool verifyScoreFile(string filename, out int lagNr)
        {
            // lagNr stays 0 whenever the name is rejected.
            lagNr = 0;
            try
            {
                string fn = Path.GetFileName(filename);
                // The leading "R" is case-sensitive, while the ".txt" ending is checked without
                // regard to case.
                if (!(fn.StartsWith("R") && fn.ToLower().EndsWith(".txt"))) return false;
                // The name must split into exactly 5 parts on '-'. The fifth part holds the relay
                // number before any '#'. For example, "Rx-a-b-c-R3#y.txt" gives relay 3.
                string[] words = fn.Replace(".txt", string.Empty).Split(new char[] { '-' });
                if (words.Length != 5) return false;
                string[] wordsRev = words[4].Split(new char[] { '#' });
                if (!wordsRev[0].StartsWith("R")) return false;
                // Every 'r' or 'R' is removed before parsing, so "R12" gives 12. Text that is not
                // a number after this rejects the file.
                if (!int.TryParse(wordsRev[0].ToLower().Replace("r", string.Empty), out lagNr)) return false;
                return true;
            }
            catch (Exception ex)
            {
                sendError?.Invoke($"BelnoLin.MlIo:verifyScoreFile: {ex.ToString()}");
                return false;
            }
        }
    }
}
