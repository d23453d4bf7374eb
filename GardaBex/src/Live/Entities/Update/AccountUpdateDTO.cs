using System.Collections.Generic;

namespace GardaBex.Live.Entities.Update
{

    /// <summary>
    /// This is the whole upload for one account: its events. Events starts empty.
    /// </summary>
    public class AccountUpdateDTO
    {
        public string PelnetiaAccountId { get; set; }
        public string name { get; set; }
        public List<EventUpdateDTO> Events { get; set; }

        public AccountUpdateDTO()
        {
            Events = new List<EventUpdateDTO>();
        }
    }
}
