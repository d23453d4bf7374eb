/*
 * Top level of the GetEventResult response: the owning account, the event id and its competitions.
 * The constructor starts Competitions as an empty list.
 */
using System.Collections.Generic;

namespace GardaBex.Live.Entities.Result
{

    public class EventResultDTO
    {
        public string PelnetiaAccountId { get; set; }
        public string InrXEventId { get; set; }
        public List<CompetitionResultDTO> Competitions { get; set; }

        public EventResultDTO()
        {
            Competitions = new List<CompetitionResultDTO>();
        }
    }
}
