/*
 * Data contract gathering one Stevne with the participating klubber, the arrKlubb, kretser and
 * deltakere needed to assemble its email information. The constructor fills every member with an
 * empty object or list.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace SyneTro
{
    [DataContract]
    public class CalcEmailInfoView
    {
        // data - stevne key + emailinfo
        // mail adresser

        [DataMember]
        public Stevne stevne { get; set; }
        // deltager mail
        [DataMember]
        public List<KlubbPerStevneView> klubber { get; set; }
        // arr mail
        [DataMember]
        public Klubb arrKlubb { get; set; }
        [DataMember]
        public List<Krets> kretser { get; set; }
        // stevne deltakere
        [DataMember]
        public List<Deltaker> deltakere { get; set; }

        /// <summary>
        /// With these placeholders, a view that is built but not filled never holds null, although
        /// deserialization bypasses this constructor.
        /// </summary>
        public CalcEmailInfoView()
        {
            stevne = new Stevne();
            klubber = new List<KlubbPerStevneView>();
            arrKlubb = new Klubb();
            kretser = new List<Krets>();
            deltakere = new List<Deltaker>();
        }
    }

}
