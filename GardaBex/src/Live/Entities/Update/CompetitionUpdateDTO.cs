/*
 * Competition part of an update sent to the live service, carrying its results. name, pelnetiaId,
 * sa2Id and location start as empty strings and Results as an empty list. PelnetiaAccountId,
 * InrXCompId and the remaining properties get no explicit default, so the two id strings start as
 * null.
 */
using System;
using System.Collections.Generic;

namespace GardaBex.Live.Entities.Update
{

    public class CompetitionUpdateDTO
    {
        public string name { get; set; } = string.Empty;
        public string pelnetiaId { get; set; } = string.Empty;
        public string sa2Id { get; set; } = string.Empty;
        public string PelnetiaAccountId { get; set; }
        public string InrXCompId { get; set; }
        public string location { get; set; } = string.Empty;
        public bool nm { get; set; }
        public bool dm { get; set; }
        public bool km { get; set; }
        public DateTime date { get; set; }
        public bool liveResultsEnabled { get; set; }
        public bool liveLockEnabled { get; set; }
        public List<ResultUpdateDTO> Results { get; set; }

        public CompetitionUpdateDTO()
        {
            Results = new List<ResultUpdateDTO>();
        }
    }
}
