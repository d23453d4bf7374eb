/*
 * Data contract combining an Info object and a Stevne with lists of Klasse, Mklasse, HovedOvelse
 * and PremieringStevne entries, each exposed as a DataMember property.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace SyneTro
{
    [DataContract]
    public class CalcResultView
    {
        [DataMember]
        public Info info { get; set; }
        [DataMember]
        public Stevne stevne { get; set; }
        [DataMember]
        public List<Klasse> klasser { get; set; }
        [DataMember]
        public List<Mklasse> mKlasser { get; set; }
        [DataMember]
        public List<HovedOvelse> hovedOvelser { get; set; }
        [DataMember]
        public List<PremieringStevne> premieConf { get; set; }

        /// <summary>
        /// Gives the two objects default instances and starts the four lists empty. A
        /// DataContractSerializer load does not run this constructor, so members absent from the
        /// payload stay null.
        /// </summary>
        public CalcResultView()
        {
            info = new Info();
            stevne = new Stevne();
            klasser = new List<Klasse>();
            mKlasser = new List<Mklasse>();
            hovedOvelser = new List<HovedOvelse>();
            premieConf = new List<PremieringStevne>();
        }
    }
}
