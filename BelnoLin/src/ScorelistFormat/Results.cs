#region using
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
#endregion
namespace BelnoLin.ScorelistFormat
{
    #region enums

    /// <summary>
    /// Newtonsoft writes enums as their numbers by default, so inserting or reordering members
    /// changes the meaning of existing score files. New members belong at the end.
    /// </summary>
    public enum Target
    {
        /// <summary>
        /// NONE has the value 0 and is the default for new Score and Series objects.
        /// </summary>
        NONE,
        ISSF10R,
        ISSF10P,
        ISSF10RT,
        ISSF25PR,
        ISSF25SPF,
        ISSF25RFF,
        ISSF25PRC,
        ISSF25RF,
        ISSF50R,
        ISSF50P,
        ISSF50RT,
        ISSF300R,
        PELNETIA200,
        PELNETIA15,
        INT25COLT,
        PELNETIA10PSPRINT
    }
    /// <summary>
    /// Stored as numbers too, so the order NONE=0, DNS=1, DNF=2, DSQ=3 must stay fixed.
    /// </summary>
    public enum Rem { NONE, DNS, DNF, DSQ }
    #endregion
    #region classes
    /// <summary>
    /// The score list classes have no JsonProperty attributes, so their null members are written as
    /// JSON null. The constructors set empty strings and lists to avoid that.
    /// </summary>
    public class Event
    {
        #region members
        /// <summary>Event code, must exist in competition calender</summary>
        public string Ecd { get; set; }
        /// <summary>Competition code, must exist in competitions list in the database</summary>
        public string Eva { get; set; }
        /// <summary>Reference</summary>
        public string Pha { get; set; }
        /// <summary>Stage code 1-4, default 4 (final)</summary>
        public string Stg { get; set; }
        /// <summary>
        /// Starts as an empty list. A JSON null here replaces it with null.
        /// </summary>
        public List<Relay> Relay { get; set; }
        #endregion
        public Event()
        {
            Ecd = string.Empty;
            Eva = string.Empty;
            Pha = string.Empty;
            Stg = string.Empty;
            this.Relay = new List<Relay>();
        }
    }

    /// <summary>
    /// One relay within a score list event.
    /// </summary>
    public class Relay
    {
        #region members
        /// <summary>Number within event</summary>
        public int Rel { get; set; }
        #endregion
        public List<Score> Score { get; set; }
        /// <summary>
        /// A checksum in the same form as the start list relay C32. It is 0 until it is set.
        /// </summary>
        public ulong C32 { get; set; }
        public Relay()
        {
            Rel = 0;
            Score = new List<Score>();
            C32 = 0;
        }
    }


    /// <summary>
    /// The score for one shooter in a relay.
    /// </summary>
    public class Score
    {
        #region members
        /// <summary>Unique short name of athlete</summary>
        public string FP { get; set; }
        /// <summary>Start number per event</summary>
        public int Lan { get; set; }
        /// <summary>Shooters number (in relay <=11)</summary>
        public int Snr { get; set; }
        /// <summary>Stage code 1-4, default 4 (final)</summary>
        public string Stg { get; set; }
        /// <summary>Competition code, must exist in competitions list in the database</summary>
        public string Eva { get; set; }
        /// <summary>Target code, must exist in targets bitmap list in the database</summary>
        public Target Tgt { get; set; }
        /// <summary>Target category e g 10-m open or 50-m free should be in the form of licence number (registration number)of the arbitre who is responsible for the format of the targets used. GIc codes may be used. Check the list in the database.</summary>
        public string Tva { get; set; }
        /// <summary>Organiser code may be used to give an indication of the category of credentialled shooters that are expected to compete. Category N (Neutral) for people who are not allowed to take part in an official NF event.</summary>
        public string Dcp { get; set; }
        /// <summary>Qualifying event code</summary>
        public string Cal { get; set; }
        /// <summary>Remark DNS/DNF/DSQ</summary>
        public Rem Rem { get; set; }
        /// <summary>Comment another remark like retired, division etc.</summary>
        public string Com { get; set; }
        /// <summary>Series</summary>
        public List<Series> Series { get; set; }
        /// <summary>Score. May contain decimals separated by dot.</summary>
        public string Pts { get; set; }
        /// <summary>All positions next shot gets (if more)</summary>
        public int Cen { get; set; }
        /// <summary>Final placing (when equal scores) place code ref to fig for last shot. Gives the number of rankings for each F place ref. Rnk="5" in F path gives the number of 6 places. Average!!! For last shot = ccc.ddd Only used if all shooters have shots to hit </summary>
        public int Rnk { get; set; }
        /// <summary>
        /// Defaults to 0.
        /// </summary>
        public int SO { get; set; }
        public ulong C32 { get; set; }
        /// <summary>
        /// Starts as true, so a score with no upload value in its JSON is treated as one to upload.
        /// </summary>
        public bool upload { get; set; }
        /// <summary>
        /// Created here so it is never null on a new Score. Its members depend on the ZalnetecDb
        /// type.
        /// </summary>
        public SyneTro.ResultatViewElTgtVerification elTgtResInfo { get; set; }
        #endregion
        public Score()
        {
            FP = string.Empty;
            Lan = 0;
            Snr = 0;
            Stg = string.Empty;
            Eva = string.Empty;
            Tgt = Target.NONE;
            Tva = string.Empty;
            Dcp = string.Empty;
            Cal = string.Empty;
            Rem = Rem.NONE;
            Com = string.Empty;
            this.Series = new List<Series>();
            Pts = string.Empty;
            Cen = 0;
            Rnk = 0;
            SO = 0;
            C32 = 0;
            upload = true;
            elTgtResInfo = new SyneTro.ResultatViewElTgtVerification();
        }
    }

    /// <summary>
    /// One series of shots within a score.
    /// </summary>
    public class Series
    {
        #region members
        /// <summary>Number within relay</summary>
        public int Ser { get; set; }
        /// <summary>
        /// Defaults to 0.
        /// </summary>
        public int Raw { get; set; }
        /// <summary>Target code, must exist in target image id list in the database</summary>
        public Target Tgt { get; set; }
        /// <summary>Organiser code where target has been verified. Just as TVA further up should have the format of the arbitre registration number or a GIC code.</summary>
        public string Tva { get; set; }
        /// <summary>
        /// The shots in this series. It starts as an empty list.
        /// </summary>
        public List<Shots> Shots { get; set; }
        /// <summary>Seriesens resultat</summary>
        public string Pts { get; set; }
        /// <summary>Sum off markers values of following shots</summary>
        public int Cen { get; set; }
        #endregion
        public Series()
        {
            Ser = 0;
            Raw = 0;
            Tgt = Target.NONE;
            Tva = string.Empty;
            this.Shots = new List<Shots>();
            Pts = string.Empty;
            Cen = 0;
        }
    }

    /// <summary>
    /// A single shot. Its numeric values are kept as strings with '.' as the decimal separator.
    /// </summary>
    public class Shots
    {
        #region members
        /// <summary>Skottets nr inom serien</summary>
        public int Nr { get; set; }
        /// <summary>Measured value (actual result). May contain decimals separeted by dot.</summary>
        public string Vm { get; set; }
        /// <summary>Declared value may contain decimals seperated by dot. dec value of vm</summary>
        public string Vd { get; set; }
        /// <summary>Equipment ref: 0 = Inom 10.4 mm gevär massa svart 1 = IEM 8mm gevär massa vit N1 = Ej inom 10.4 mm gevär med massa svart, basekvivalent för tävling 4 = helautomat bildregistrering N4 = Ej inom 10.4 mm gevär med massa svart, basekvivalent för e-mail tävling</summary>
        public int C { get; set; }
        /// <summary>..r mm from center in x axis obs! may not be same unit as registers y</summary>
        public string X { get; set; }
        /// <summary>..r mm from center in y axis obs! may not be same unit as register</summary>
        public string Y { get; set; }
        /// <summary>Number for currect figure in the fig path describing the shot</summary>
        public int Fig { get; set; }
        /// <summary>Time in seconds for this shot from start of string</summary>
        public string T { get; set; }
        /// <summary>Shooting state flag: active, not active, or empty</summary>
        public string Flg { get; set; }
        #endregion
        public Shots()
        {
            Nr = 0;
            Vm = string.Empty;
            Vd = string.Empty;
            C = 0;
            X = string.Empty;
            Y = string.Empty;
            Fig = 0;
            T = string.Empty;
            Flg = string.Empty;
        }
    }
    /// <summary>
    /// The root of a score list file. Typ defaults to "Results", and a JSON Typ value replaces it.
    /// </summary>
    public class Scorelist
    {
        #region members
        /// <summary>Type of list: Results</summary>
        public string Typ { get; set; }
        /// <summary>Date of the creation of the document</summary>
        public string Dat { get; set; }
        /// <summary>Createn of the document</summary>
        public string Tim { get; set; }
        /// <summary>Format revision of this document</summary>
        public string Ver { get; set; }
        public List<Event> Event { get; set; }
        #endregion
        public Scorelist()
        {
            Typ = "Results";
            Dat = string.Empty;
            Tim = string.Empty;
            Ver = string.Empty;
            Event = new List<Event>();
        }
    }
    #endregion
}
