/*
 * A flat data contract with an id, a version string, instance and inrx ids and three text fields,
 * nmTxt, dmTxt and kmTxt. Every property is serialized.
 */
using System.Runtime.Serialization;
namespace SyneTro
{
    [DataContract]
    public class Info
    {
        [DataMember]
        public int Id { set; get; }
        [DataMember]
        public string versjon { get; set; }
        [DataMember]
        public string instanceId { get; set; }
        [DataMember]
        public string inrxId { get; set; }
        [DataMember]
        public string nmTxt { get; set; }
        [DataMember]
        public string dmTxt { get; set; }
        [DataMember]
        public string kmTxt { get; set; }
    }
}
