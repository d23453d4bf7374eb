using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace Util
{
    public static class CsvParse
    {
        /// <summary>
        /// The first field of every non-empty line; with header the first line is skipped.
        /// </summary>
        public static List<string> parseFile(string file, bool header)
        {
            return File.ReadAllLines(file).Skip(header ? 1 : 0).Where(l => l.Trim().Length > 0).Select(l => l.Split(';', ',')[0].Trim()).ToList();
        }
    }
}
