/*
 * Top level of an event update: the account and event ids, with lists of heats and competitions.
 * The constructor creates both lists empty so items can be added at once.
 */
using System.Collections.Generic;

namespace GardaBex.Live.Entities.Update
{

    public class EventUpdateDTO
    {
        public string PelnetiaAccountId { get; set; }
        public string InrXEventId { get; set; }
        public List<HeatUpdateDTO> Heats { get; set; }
        public List<CompetitionUpdateDTO> Competitions { get; set; }

        public EventUpdateDTO()
        {
            Heats = new List<HeatUpdateDTO>();
            Competitions = new List<CompetitionUpdateDTO>();
        }
    }
}
