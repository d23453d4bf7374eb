/*
 * Data contract pairing Stevne and LiveProfil lists. The constructor starts both lists empty, but
 * DataContractSerializer skips constructors when deserializing, so members missing from the
 * payload stay null.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace SyneTro
{
    [DataContract]
    public class ArrangementViewStevneProfil
    {
        [DataMember]
        public List<Stevne> stevneList { get; set; }
        [DataMember]
        public List<LiveProfil> profilList { get; set; }

        public ArrangementViewStevneProfil()
        {
            stevneList = new List<Stevne>();
            profilList = new List<LiveProfil>();
        }
    }
}
