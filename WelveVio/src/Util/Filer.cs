/*
 * Writes objects and text to files under a base folder and checks whether a file can be opened
 * exclusively. fullName joins each name to the base path, or leaves it as given when the base is
 * empty. The lock checks and the file-name cleaning are static and need no instance.
 */
using System;
using System.IO;
using System.Linq;
using System.Runtime.Serialization.Formatters.Binary;
using System.Text;

namespace Util
{
    /// <summary>
    /// File helpers; file names are taken relative to the base path given to the constructor.
    /// </summary>
    public class Filer
    {
        private readonly string basePath;

        public Filer(string basePath)
        {
            // A null base becomes empty, so fullName then uses the name unchanged.
            this.basePath = basePath ?? string.Empty;
        }

        private string fullName(string file)
        {
            // Path.Combine returns the second argument alone when it is rooted, so an absolute
            // name ignores the base path.
            return basePath.Length == 0 ? file : Path.Combine(basePath, file);
        }

        public void writeBinaryData(object data, string file)
        {
            // File.Create replaces an existing file.
            using (FileStream stream = File.Create(fullName(file)))
            {
                new BinaryFormatter().Serialize(stream, data);
            }
        }

        public void writeTextUTF8(string text, string file)
        {
            // The false argument leaves out the byte order mark; writeTextUTF8BOM writes one.
            File.WriteAllText(fullName(file), text, new UTF8Encoding(false));
        }

        public void writeTextUTF8BOM(string text, string file)
        {
            File.WriteAllText(fullName(file), text, new UTF8Encoding(true));
        }

        public static bool IsFileLockedForWrite(FileInfo file)
        {
            return isLocked(file, FileAccess.ReadWrite);
        }

        public static bool IsFileLockedForRead(FileInfo file)
        {
            return isLocked(file, FileAccess.Read);
        }

        private static bool isLocked(FileInfo file, FileAccess access)
        {
            if (!file.Exists)
            {
                // A missing file counts as not locked.
                return false;
            }
            try
            {
                // Opening with FileShare.None fails with IOException while any other handle is
                // open; the handle is closed again at once.
                using (file.Open(FileMode.Open, access, FileShare.None))
                {
                }
                return false;
            }
            catch (IOException)
            {
                // Only IOException means locked; other exceptions, such as denied access, reach
                // the caller.
                return true;
            }
        }

        /// <summary>
        /// Replaces the characters that Windows does not allow in a file name.
        /// </summary>
        public static string makeValidFileName(string name)
        {
            // The Windows characters are added to the platform's list; duplicates make no
            // difference to Contains.
            char[] invalid = Path.GetInvalidFileNameChars().Concat("\\/:*?\"<>|").ToArray();
            // For example "a/b:c" becomes "a_b_c", and null gives an empty string.
            return new string((name ?? string.Empty).Select(c => invalid.Contains(c) ? '_' : c).ToArray());
        }
    }
}
