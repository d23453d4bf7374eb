using System;
using System.IO;

namespace Util
{
    /// <summary>
    /// Appends time-stamped lines to a log file; the server logs from several threads.
    /// </summary>
    public static class FileLog
    {
        private static readonly object fileLock = new object();

        public static void saveLogToFile(string path, string text)
        {
            try
            {
                lock (fileLock)
                {
                    File.AppendAllText(path, DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + " " + text + Environment.NewLine);
                }
            }
            catch (Exception)
            {
                // A log that cannot be written must not stop the caller.
            }
        }
    }
}
