namespace VelneVel
{
    /// <summary>
    /// Startlist entry of a shooter.
    /// Content updated according "Sius Daten Struktur (siusdaten.doc)" from 2015-01-05
    /// </summary>
    public class StartEntry
    {
        /// <summary>
        /// Properties are declared in the same order as the 17 columns of the start list file, from
        /// IDNo at column 0 to DuellDefined at column 16.
        /// </summary>
        public string IDNo { get; set; }
        public int StNr { get; set; }
        public string Name { get; set; }
        public string Firstname { get; set; }
        public string SCBDName { get; set; }
        public string NAT { get; set; }
        /// <summary>
        /// The byte and ushort fields are parsed with byte.Parse and ushort.Parse. Values outside
        /// their range throw, which causes the whole start list read to return empty.
        /// </summary>
        public byte FirerCat { get; set; }      //Shooter type 0:normal, 1:junior, 2:veteran
        public byte Group { get; set; }         //Group to which the shooter is assigned 0:A, 1:A+B, 2:B, 3:Pause
        public string Team { get; set; }        //Team, to which the shooter belongs, e.g. to start in a team competition.
        public string Bay { get; set; }         //Number of the position where the athlete fired from.
        public ushort Target { get; set; }      //Number of the target board where the athlete fired at.
        public byte Relay { get; set; }         //Number of the target board, for suzuki defines first target board of a relay
        /// <summary>
        /// StartTime is stored and written back as raw text and is never parsed.
        /// </summary>
        public string StartTime { get; set; }   //Time scheduled for start of shooting of an athlete. If start of shooting is scheduled during load, this is zero.
        public byte BoxTargetNo { get; set; }   //Number of target, when using matchboxes. Zero otherwise
        public byte LaneActive { get; set; }    //Is this line used ? 1 Yes 0 no
        public byte QualificationTotal { get; set; }//0: show only current series (match), 1: show totals of qualification
        public byte DuellDefined { get; set; }  //Is this a duell competitor ? 1 Yes 0 no

        /// <summary>
        /// These defaults apply only to entries created in code, for example before they are
        /// written with writeStartlistToFile. Group defaults to 1, LaneActive to 1 and StartTime to
        /// "00:00", so a new entry is written as active in both groups with a zero start time.
        /// </summary>
        public StartEntry()
        {
            IDNo = string.Empty;            //Fix person ID
            StNr = 0;                       //Startnumber
            Name = string.Empty;            //Name normally bold on screen
            Firstname = string.Empty;       //Firstname normally bold on screen
            SCBDName = string.Empty;        //SCBDName =Soundex Index normally not visible on screen
            NAT = string.Empty;             //NAT =Name Country
            FirerCat = 0;                   //Firer Category: 0:none 1:Junior 2:Veteran
            // The value 3 is not listed here, although the property comment above it lists 3 as
            // Pause.
            Group = 1;                      //0:Group A    1: Group A & B   2: Group B
            Team = string.Empty;            //Team, in witch the individual takes part
            Bay = string.Empty;             //Which Lane
            Target = 0;                     //Which Target
            Relay = 0;                      //Target board for Suzuki Relay
            StartTime = "00:00";            //Time scheduled for start of shooting of an athlete
            BoxTargetNo = 0;                //Number of target in match box. Zero by default or when not using matchboxes.
            LaneActive = 1;                 //Is this line active in compettion? 1 Yes 0 no
            QualificationTotal = 0;         //Total from qualification in relay events 1 for yes 
            DuellDefined = 0;               //This competitor is a duell competitor
        }
    }
}
