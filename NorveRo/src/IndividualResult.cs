/*
 * Holds display-ready values for one shooter's result, split into parts and each part into
 * numbered series. Sums, shots and index are kept as text, so any formatting happens before they
 * are set.
 */
using System.Collections.Generic;

namespace NorveRo.IndividualResult
{
    /// <summary>
    /// Display model of one shooter's result, built by ResultConv.convertResult.
    /// </summary>
    public class Result
    {
        public List<ResultPart> resultParts { get; set; }
        public string ovelseName { get; set; }
        public string standplass { get; set; }
        public string deltakerName { get; set; }
        public string clubname { get; set; }
        public string deltakerClass { get; set; }
        public string ix { get; set; }
        public string sum { get; set; }
        public bool isMl { get; set; }

        /// <summary>
        /// Each list starts empty so callers can add parts and series straight away without a null
        /// check.
        /// </summary>
        public Result()
        {
            resultParts = new List<ResultPart>();
        }
    }

    public class ResultPart
    {
        public string name { get; set; }
        public string sum { get; set; }
        public List<Series> series { get; set; }

        public ResultPart()
        {
            series = new List<Series>();
        }
    }

    public class Series
    {
        public string shots { get; set; }
        public string sum { get; set; }
        /// <summary>
        /// The series number is the only value in these classes stored as an int rather than as
        /// text.
        /// </summary>
        public int nr { get; set; }
    }
}
