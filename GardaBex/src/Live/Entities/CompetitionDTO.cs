/*
 * One entry of the list returned by GetCompetitionList, decoded from the JSON response by property
 * name.
 */
using System;

namespace GardaBex.Live.Entities
{
    public class CompetitionDTO
    {
        public string name { get; set; }
        public DateTime date { get; set; }
        public string pelnetiaId { get; set; }
        public string InrXCompId { get; set; }
    }
}
