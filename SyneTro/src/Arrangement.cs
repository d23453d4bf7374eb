/*
 * Serializable model holding an Arrangement's Id, three string identifiers, navn and its Stevne
 * and StartLag lists. Neither constructor creates those lists, so Stevner and StartLags stay null
 * until a caller assigns them.
 */
using System;
using System.Collections.Generic;

namespace SyneTro
{
    // domain modelclass
    [Serializable]
    public class Arrangement
    {
        public Arrangement()
        {
        }

        public Arrangement(string navn)
        {
            this.navn = navn;
        }

        public int Id { get; set; }
        public string instanceId { get; set; }
        public string inrxId { get; set; }
        public string navn { get; set; }
        public string mlOvelseId { get; set; }
        public List<Stevne> Stevner { get; set; }
        public List<StartLag> StartLags { get; set; }
    }
}
