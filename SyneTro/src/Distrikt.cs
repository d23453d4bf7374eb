using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
namespace SyneTro
{
    /// <summary>
    /// Marked Serializable but not DataContract, so the DataMemberAttribute marks below have no
    /// effect under DataContractSerializer.
    /// </summary>
    [Serializable]
    public class Distrikt
    {
        public Distrikt() { }

        [DataMemberAttribute]
        public int Id { set; get; }
        [DataMemberAttribute]
        public string navn { set; get; }
        /// <summary>
        /// Numeric here, while Krets and Klubb store pelnetiaId as a string.
        /// </summary>
        [DataMemberAttribute]
        public int pelnetiaId { set; get; }
        [DataMemberAttribute]
        public string sa2Id { set; get; }

        public List<Krets> Kretser { get; set; }

    }
}
