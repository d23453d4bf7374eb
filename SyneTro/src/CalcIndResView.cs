/*
 * Data contract carrying a Stevne, one Deltaker, the arrKlubb Klubb, deltCount, startCount and a
 * list of ResultatViewStartLag rows.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace SyneTro
{
    [DataContract]
    public class CalcIndResView
    {
        [DataMember]
        public Stevne stevne { get; set; }
        [DataMember]
        public Deltaker delt { get; set; }
        [DataMember]
        public Klubb arrKlubb { get; set; }
        [DataMember]
        public int deltCount { get; set; }
        [DataMember]
        public int startCount { get; set; }
        [DataMember]
        public List<ResultatViewStartLag> resInfoList { get; set; }

        /// <summary>
        /// Both counts are set to 0, which is already their default. Each reference member gets an
        /// empty instance, so unfilled members are never null after construction.
        /// </summary>
        public CalcIndResView()
        {
            stevne = new Stevne();
            delt = new Deltaker();
            arrKlubb = new Klubb();
            deltCount = 0;
            startCount = 0;
            resInfoList = new List<ResultatViewStartLag>();
        }
    }

}
