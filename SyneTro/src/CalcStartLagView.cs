/*
 * Data contract holding a Stevne, the arrKlubb Klubb, a list of ResultatViewStartLag rows and a
 * list of StartLag entries.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace SyneTro
{
    [DataContract]
    public class CalcStartLagView
    {
        [DataMember]
        public Stevne stevne { get; set; }
        [DataMember]
        public Klubb arrKlubb { get; set; }
        [DataMember]
        public List<ResultatViewStartLag> resViewStartLagList { get; set; }
        [DataMember]
        public List<StartLag> startLagList { get; set; }

        /// <summary>
        /// Default Stevne and Klubb instances and empty lists let callers fill the members without
        /// null checks.
        /// </summary>
        public CalcStartLagView()
        {
            stevne = new Stevne();
            arrKlubb = new Klubb();
            resViewStartLagList = new List<ResultatViewStartLag>();
            startLagList = new List<StartLag>();
        }
    }
}
