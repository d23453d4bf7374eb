/*
 * Holds one shot record read from a semicolon-separated score file. Its properties appear in the
 * same order as the 28 columns that SiusIo.readScoreFromFile parses into them, and the constructor
 * gives every property a defined starting value.
 */
namespace VelneVel {
    /// <summary>
    /// Score of a shooter.
    /// Content updated according "Sius Daten Struktur (siusdaten.doc)" from 2015-01-05
    /// </summary>
    public class ScoreEntry {
        public int StartNr { get; set; }
        /// <summary>
        /// Stored as a whole number because the reader floors the decimal value in the file, so 9.7
        /// becomes 9.
        /// </summary>
        public int PrimaryScore { get; set; }
        public bool MatchShot { get; set; }
        public ushort FiringPoint { get; set; }
        public float SecondaryScore { get; set; }
        public ushort Divisions { get; set; }
        /// <summary>
        /// Time, X and Y keep the raw column text without any parsing.
        /// </summary>
        public string Time { get; set; }
        public bool InnerTen { get; set; }
        public string X { get; set; }
        public string Y { get; set; }
        public bool InTime { get; set; }
        public float TimeSinceChange { get; set; }
        public byte SweepDirection { get; set; }
        public byte Demonstration { get; set; }
        public byte Shoot { get; set; }
        public byte Practice { get; set; }
        public byte InsDel { get; set; }
        public byte TotalKind { get; set; }
        public byte Group { get; set; }
        public byte FireKind { get; set; }
        public uint LogEvent { get; set; }
        public byte LogType { get; set; }
        public ulong TimeSinceBegCY { get; set; }
        public uint Relay { get; set; }
        public byte Weapon { get; set; }
        public byte Position { get; set; }
        public uint TargetId { get; set; }
        public ushort ExternalNumber { get; set; }

        /// <summary>
        /// Numbers start at zero and strings start as empty rather than null, with the two
        /// exceptions below.
        /// </summary>
        public ScoreEntry() {
            this.StartNr = 0;
            this.PrimaryScore = 0;
            // A new entry counts as a match shot unless the file column says otherwise.
            this.MatchShot = true;
            this.FiringPoint = 0;
            this.SecondaryScore = 0.0f;
            this.Divisions = 0;
            this.Time = string.Empty;
            this.InnerTen = false;
            this.X = string.Empty;
            this.Y = string.Empty;
            this.InTime = false;
            this.TimeSinceChange = 0.0f;
            this.SweepDirection = 0;
            this.Demonstration = 0;
            this.Shoot = 0;
            this.Practice = 0;
            this.InsDel = 0;
            this.TotalKind = 0;
            this.Group = 0;
            this.FireKind = 0;
            this.LogEvent = 0;
            this.LogType = 0;
            this.TimeSinceBegCY = 0;
            this.Relay = 0;
            this.Weapon = 0;
            // Position is the only numeric property that starts at a non-zero value.
            this.Position = 2;
            this.TargetId = 0;
            this.ExternalNumber = 0;
        }
    }


}
