#region using
using Newtonsoft.Json;
using System.Collections.Generic;
#endregion
namespace BelnoLin.StartlistFormat
{
    #region classes
    /// <summary>
    /// In all start list classes, NullValueHandling.Ignore leaves null strings and lists out of the
    /// JSON. The int and ulong members cannot be null, so they are always written.
    /// </summary>
    public class Event
    {
        #region members
        /// <summary>Event code, must exist in participating country calendar</summary>
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public string Ecd { get; set; }
        /// <summary>Competition code, must exist in competitions list in the database</summary>
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public string Eva { get; set; }
        /// <summary>Reference</summary>
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public string Pha { get; set; }
        /// <summary>Stage code 1-4, default 4 (final)</summary>
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public string Stg { get; set; }
        /// <summary>Name Code</summary>
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public string Etx { get; set; }
        /// <summary>Relay record</summary>
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public List<Record> Record { get; set; }
        /// <summary>
        /// Written only when it is not null.
        /// </summary>
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public string Wel { get; set; }
        /// <summary>
        /// addStartlistCrc32 walks this list and throws on null, so an event without relays should
        /// hold an empty list.
        /// </summary>
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public List<Relay> Relay { get; set; }
        #endregion
    }

    /// <summary>name of athlete</summary>
    public class Name
    {
        #region members
        /// <summary>Unique short name of athlete</summary>
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public string FP { get; set; }
        /// <summary>Start number per event</summary>
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public int Rel { get; set; }
        /// <summary>Shooters number (in relay <=11)</summary>
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public int Snr { get; set; }
        /// <summary>Given name</summary>
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public string Giv { get; set; }
        /// <summary>Family name</summary>
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public string Fam { get; set; }
        /// <summary>
        /// Left out of the JSON when it is null, which also leaves it out of the relay checksum
        /// input.
        /// </summary>
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public string Nam { get; set; }
        /// <summary>Distict</summary>
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public string Dis { get; set; }
        /// <summary>Club</summary>
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public string Clb { get; set; }
        /// <summary>Nation</summary>
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public string Nat { get; set; }
        /// <summary>Competitor class</summary>
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public string Cla { get; set; }
        /// <summary>Category</summary>
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public string Cat { get; set; }
        /// <summary>Qualifying event code</summary>
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public string Eva { get; set; }
        /// <summary>Qualifying competition code</summary>
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public string Cal { get; set; }
        /// <summary>Qualifying target code</summary>
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public string Tgt { get; set; }
        /// <summary>Remark DNS/DNF/DSQ</summary>
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public string Rem { get; set; }
        /// <summary>Qualification score</summary>
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public string Pts { get; set; }
        /// <summary>
        /// Like every Name member, this is part of the JSON that the relay CRC32 is computed from.
        /// Changing it after stamping makes C32 stale.
        /// </summary>
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public string Prv { get; set; }
        /// <summary>
        /// Written only when it is not null. It is part of the checksum input.
        /// </summary>
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public string Wel { get; set; }
        #endregion
    }

    /// <summary>
    /// A record entry for an event. All members are optional strings.
    /// </summary>
    public class Record
    {
        #region members
        /// <summary>From, To, Brg, Rel</summary>
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public string Typ { get; set; }
        /// <summary>Passing/Tagging score Tagging score in the form of a decimal value</summary>
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public string Pts { get; set; }
        /// <summary>Name of bridge taker or total time</summary>
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public string Nam { get; set; }
        /// <summary>(non-presurized) Nat List		Country code used only when a record changes nation</summary>
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public string Nat { get; set; }
        /// <summary>(non-presurized) Timestamp	Date and time of the event, used only for the non-presurized record type</summary>
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public string Dat { get; set; }
        /// <summary>Location	Location (town or village) where a competition is held</summary>
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public string Loc { get; set; }
        #endregion
    }

    public class Relay
    {
        #region members
        /// <summary>Start number per event</summary>
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public int Rel { get; set; }
        /// <summary>Start time (hh:mm:ss)</summary>
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public string Srt { get; set; }
        /// <summary>
        /// The order of this list matters: the same names in a different order give a different
        /// C32.
        /// </summary>
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public List<Name> Name { get; set; }
        /// <summary>
        /// Always written, and 0 until addStartlistCrc32 stamps it. It holds the decimal-digit
        /// number from createCrc32, not the raw CRC value.
        /// </summary>
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public ulong C32 { get; set; }
        #endregion
    }

    /// <summary>
    /// The root of a start list file.
    /// </summary>
    public class StartList
    {
        #region members
        /// <summary>Type of starlist: Startlist</summary>
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public string Typ { get; set; }
        /// <summary>Date of the creation of the document</summary>
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public string Dat { get; set; }
        /// <summary>Createn of the document</summary>
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public string Tim { get; set; }
        /// <summary>Format revision of this document</summary>
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public string Ver { get; set; }
        /// <summary>
        /// Must not be null when addStartlistCrc32 is called.
        /// </summary>
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public List<Event> Event { get; set; }
        #endregion
        /// <summary>
        /// The deserializer calls this constructor first, so Typ stays "Startlist" only when the
        /// JSON has no Typ value.
        /// </summary>
        public StartList()
        {
            // A JSON Typ value replaces this default.
            Typ = "Startlist";
        }
    }
    #endregion
}
