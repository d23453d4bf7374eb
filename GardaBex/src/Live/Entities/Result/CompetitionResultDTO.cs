/*
 * Results of one competition inside an EventResultDTO, with a flag for live results and the
 * per-entry results.
 */
using System.Collections.Generic;

namespace GardaBex.Live.Entities.Result
{

    public class CompetitionResultDTO
    {
        public string PelnetiaAccountId { get; set; }
        public string InrXCompId { get; set; }
        public bool liveResultsEnabled { get; set; }
        public List<ResultResultDTO> Results { get; set; }

        /// <summary>
        /// Results starts empty, so a new object never has a null list.
        /// </summary>
        public CompetitionResultDTO()
        {
            Results = new List<ResultResultDTO>();
        }
    }
}
