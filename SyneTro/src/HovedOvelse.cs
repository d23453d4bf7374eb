/*
 * Describes a main exercise as a data contract that carries its BaneType and Rangering both by id
 * and as full objects, so a serialized instance includes those two nested records. Its OvelseDef,
 * StartLag and PremieringStevne lists are not DataMember and are left out.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
namespace SyneTro
{
    [Serializable]
    [DataContract]
    public class HovedOvelse
    {
        public HovedOvelse() { }
        [DataMember]
        public int Id { set; get; }
        [DataMember]
        public string navn { set; get; }
        [DataMember]
        public bool beskyttet { get; set; }
        [DataMember]
        public int sort { set; get; }
        [DataMember]
        public int lid { set; get; }
        [DataMember]
        public int ovVariant { set; get; }
        [DataMember]
        public int BaneTypeId { get; set; }
        [DataMember]
        public BaneType BaneType { get; set; }
        [DataMember]
        public int RangeringId { get; set; }
        [DataMember]
        public Rangering Rangering { get; set; }


        public List<OvelseDef> OvelseDefs { get; set; }
        public List<StartLag> StartLags { get; set; }
        public List<PremieringStevne> PremieringStevner { get; set; }

    }
}
