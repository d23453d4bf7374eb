/*
 * Serializable BaneType model with navn and an integer lid, referencing lists of Baner and
 * HovedOvelser that start null because no constructor creates them.
 */
using System;
using System.Collections.Generic;

namespace SyneTro
{
    // domain modelclass
    [Serializable]
    public class BaneType
    {
        public int Id { get; set; }
        public string navn { get; set; }
        public int lid { get; set; }

        // navigation properties
        public List<Bane> Baner { get; set; }
        public List<HovedOvelse> HovedOvelser { get; set; }

    }

}
