/*
 * Holds one team row of the Nordic field table together with its members' rows. Team and member
 * totals are separate plain ints, and nothing here sums the members into the team.
 */
using System.Collections.Generic;

namespace NorveRo.NordicResult
{
    /// <summary>
    /// A team of the Nordic field result table (AlleRex InrxXml.createNordResultatTable).
    /// </summary>
    public class NordicLag
    {
        public string klasseNavn { get; set; }
        public string klubbNavn { get; set; }
        public int delsum1Ix { get; set; }
        public int delsum2Ix { get; set; }
        public int totinnertreff { get; set; }
        public int totsum { get; set; }
        /// <summary>
        /// No constructor sets this list, so it is null until whoever builds the team assigns it.
        /// </summary>
        public List<NordicLagResult> resultList { get; set; }
    }

    public class NordicLagResult
    {
        public string navn { get; set; }
        public int delsum1Ix { get; set; }
        public int delsum1 { get; set; }
        public int delsum2Ix { get; set; }
        public int delsum2 { get; set; }
        public int totinnertreff { get; set; }
        public int totsum { get; set; }
    }
}
