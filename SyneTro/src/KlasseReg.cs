/*
 * Records which class a participant is in for an exercise definition, plus two view shapes built
 * around that record.
 */
using System;

namespace SyneTro
{
    /// <summary>
    /// Each link is kept both as an id and as an object of that type.
    /// </summary>
    public class KlasseReg
    {
        public int Id { set; get; }
        public int DeltakerId { set; get; }
        public Deltaker Deltaker { get; set; }
        public int OvelseDefId { set; get; }
        public OvelseDef OvelseDef { get; set; }
        public int KlasseId { set; get; }
        public Klasse Klasse { set; get; }
    }

    public class KlasseRegView
    {
        public int Id { set; get; }
        public int deltakerId { get; set; }
        public string enavn { get; set; }
        public string fnavn { get; set; }
        public string ovelse { get; set; }
        public string klasse { get; set; }
    }
    [Serializable]
    public class KlasseRegViewSelectKlasse
    {
        /// <summary>
        /// Starts with klasseforing true and klasseId -1 instead of the type defaults false and 0.
        /// </summary>
        public KlasseRegViewSelectKlasse()
        {
            this.klasseforing = true;
            this.klasseId = -1;
        }

        public bool klasseforing { set; get; }
        public int klasseId { set; get; }
    }
}
