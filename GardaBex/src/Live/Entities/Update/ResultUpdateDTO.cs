/*
 * One entry sent in a competition update. It holds the person's name and organisation, exercise
 * and class names with their InrX ids and sort orders, and the flags ttList, exZoneAsPoint, km, dm
 * and nm. It also holds series counts, a binSeriesReference, person ids, and the entry's list of
 * series. All of these are flat values, so the whole object serializes to JSON by property name.
 */
using System.Collections.Generic;

namespace GardaBex.Live.Entities.Update
{

    public class ResultUpdateDTO
    {
        public string PelnetiaAccountId { get; set; }
        public string fName { get; set; }
        public string lName { get; set; }
        public string orgName { get; set; }
        public string exClassName { get; set; }
        public string exMClass1Name { get; set; }
        public string exMClass2Name { get; set; }
        public string exName { get; set; }
        public string exShortName { get; set; }
        public bool ttList { get; set; }
        public int TargetNr { get; set; }
        public bool exZoneAsPoint { get; set; }
        public int exSeriesPerRank { get; set; }
        public bool km { get; set; }
        public bool dm { get; set; }
        public bool nm { get; set; }
        public int sortOrderClass { get; set; }
        public int sortOrderMClass1 { get; set; }
        public int sortOrderMClass2 { get; set; }
        public int exTotSeriesCount { get; set; }
        public int binSeriesReference { get; set; }
        public string InrXResId { get; set; }
        public string InrXHeatId { get; set; }
        public string InrXExId { get; set; }
        public string InrXClassId { get; set; }
        public string InrXMClass1Id { get; set; }
        public string InrXMClass2Id { get; set; }
        public string PelnetiaPersonId { get; set; }
        public string PelnetiaPersonSa2Id { get; set; }
        public int InrxExLidId { get; set; }
        public List<SeriesUpdateDTO> Series { get; set; }

        /// <summary>
        /// Series starts empty so callers can add series without a null check.
        /// </summary>
        public ResultUpdateDTO()
        {
            Series = new List<SeriesUpdateDTO>();
        }
    }
}
