/*
 * Serializable BaneLok model holding navn, adresse, postnr, sted and gps as strings and
 * referencing lists of Baner and Stevner. It has no constructor, so both lists start null.
 */
using System;
using System.Collections.Generic;

namespace SyneTro
{
    // domain modelclass
    [Serializable]
    public class BaneLok
    {
        public int Id { get; set; }
        public string navn { get; set; }
        public string adresse { get; set; }
        public string postnr { get; set; }
        public string sted { get; set; }
        public string gps { get; set; }

        // navigation properties
        public List<Bane> Baner { get; set; }
        public List<Stevne> Stevner { get; set; }

    }

}
