/*
 * Data contract grouping one HovedOvelse, one OvelseDef and one Resultat. The constructor creates
 * a default instance of each, so none of them is null after construction.
 */
using System.Runtime.Serialization;

namespace SyneTro
{
    [DataContract]
    public class CalcResultReg
    {
        [DataMember]
        public HovedOvelse hoOvelse { get; set; }
        [DataMember]
        public OvelseDef ovelseDef { get; set; }
        [DataMember]
        public Resultat resultat { get; set; }

        public CalcResultReg()
        {
            hoOvelse = new HovedOvelse();
            ovelseDef = new OvelseDef();
            resultat = new Resultat();
        }
    }
}
