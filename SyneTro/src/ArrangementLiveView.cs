/*
 * Data contract bundling lists of ResultatViewLive, Stevne and LiveProfil entries; only the
 * members marked DataMember are serialized.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace SyneTro
{
    [DataContract]
    public class ArrangementLiveView
    {
        [DataMember]
        public List<ResultatViewLive> resList { get; set; }
        [DataMember]
        public List<Stevne> stevneList { get; set; }
        [DataMember]
        public List<LiveProfil> profilList { get; set; }
        /// <summary>
        /// Starts all three lists empty so callers can add to them at once, but
        /// DataContractSerializer does not run this constructor when deserializing, so members
        /// missing from the payload come back null.
        /// </summary>
        public ArrangementLiveView()
        {
            resList = new List<ResultatViewLive>();
            stevneList = new List<Stevne>();
            profilList = new List<LiveProfil>();
        }

    }
}
