/*
 * Describes a live profile as a data contract of flags, a locId and an inrxId, linked to the meets
 * that use it. The Stevner list is not DataMember and is not serialized.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
namespace SyneTro
{
    [Serializable]
    [DataContract]
    public class LiveProfil
    {
        [DataMember]
        public int Id { set; get; }
        [DataMember]
        public string inrxId { get; set; }
        [DataMember]
        public string navn { get; set; }
        [DataMember]
        public bool active { get; set; }
        [DataMember]
        public bool lockEnabled { get; set; }
        [DataMember]
        public int locId { get; set; }
        [DataMember]
        public bool uplKlasse { get; set; }
        [DataMember]
        public bool uplMKlasse1 { get; set; }
        [DataMember]
        public bool uplMKlasse2 { get; set; }
        [DataMember]
        public bool uplOpenRes { get; set; }
        [DataMember]
        public bool uplMestRes { get; set; }
        [DataMember]
        public bool beskyttet { get; set; }

        public List<Stevne> Stevner { get; set; }

        /// <summary>
        /// Each bool and locId is set to its type default. The only change from a bare object is
        /// that navn and inrxId start as String.Empty instead of null.
        /// </summary>
        public LiveProfil()
        {
            this.locId = 0;
            this.navn = String.Empty;
            this.inrxId = String.Empty;
            this.uplKlasse = false;
            this.uplMKlasse1 = false;
            this.uplMKlasse2 = false;
            this.uplOpenRes = false;
            this.uplMestRes = false;
            this.lockEnabled = false;
            this.beskyttet = false;
            this.active = false;
        }
    }
}
