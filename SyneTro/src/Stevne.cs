/*
 * Defines a competition record (Stevne) as a data contract, a small view type pairing arrangement
 * and competition ids, and a result status enum. DataContractSerializer writes only members marked
 * DataMember, so the object references and lists on Stevne travel only through their integer id
 * fields.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace SyneTro
{
    [Serializable]
    [DataContract]
    public class Stevne
    {
        [DataMember] public int Id { get; set; }
        [DataMember] public string instanceId { get; set; }
        [DataMember] public string inrxId { get; set; }
        [DataMember] public string navn { get; set; }
        [DataMember] public DateTime dato { get; set; }
        [DataMember] public string stevnenr { get; set; }
        [DataMember] public string sted { get; set; }
        [DataMember] public string stevneledere { get; set; }
        [DataMember] public string dommere { get; set; }
        [DataMember] public string jury { get; set; }
        [DataMember] public string mesterskapInfo { get; set; }
        [DataMember] public int maxpoengfelt { get; set; }
        [DataMember] public int maxpoengfelt2 { get; set; }
        [DataMember] public int maxpoengfelt3 { get; set; }
        [DataMember] public bool reduserbarFelt { get; set; }
        [DataMember] public int feltSerieCount { get; set; }
        [DataMember] public bool mestrang { get; set; }
        [DataMember] public bool mestKm { get; set; }
        [DataMember] public bool mestDm { get; set; }
        [DataMember] public bool mestNm { get; set; }
        [DataMember] public bool resInrxLive { get; set; }
        [DataMember] public int nifId { get; set; }
        [DataMember] public string sa2Id { get; set; }
        [DataMember] public string pelnetiaId { get; set; }
        [DataMember] public int KlubbId { get; set; }
        /// <summary>
        /// The Klubb, BaneLok, Arrangement and LiveProfil references and the three lists have no
        /// DataMember, so DataContractSerializer keeps the matching Id fields but drops these
        /// objects.
        /// </summary>
        public Klubb Klubb {get; set;}  
        [DataMember] public int BaneLokId { get; set; }
        public BaneLok BaneLok { get; set; }   
        [DataMember] public int ArrangementId { get; set; }
        public Arrangement Arrangement {get; set;} 
        [DataMember] public int LiveProfilId { get; set; }
        public LiveProfil LiveProfil {get; set;}       
        public List<Resultat> Resultater { get; set; }
        public List<Lag> Lags { get; set; }
        public List<PremieringStevne> PremieringStevner { get; set; }

        /// <summary>
        /// Gives each text field an empty string and dato the current local time. instanceId,
        /// inrxId, the related objects and the lists stay null, and the integer ids stay 0.
        /// </summary>
        public Stevne()
        {
            navn=string.Empty;
            dato = DateTime.Now;
            stevnenr=string.Empty;
            sted=string.Empty;
            stevneledere=string.Empty;
            dommere=string.Empty;
            jury=string.Empty;
            mesterskapInfo=string.Empty;
            maxpoengfelt=0;
            maxpoengfelt2=0;
            maxpoengfelt3=0;
            reduserbarFelt=false;
            // The only non-zero numeric default; every other numeric field starts at 0.
            feltSerieCount=8;
            mestrang=false;
            mestKm=false;
            mestDm=false;
            mestNm=false;
            mestrang=false;
            resInrxLive=false;
            nifId=0;
            sa2Id=string.Empty;
            pelnetiaId=string.Empty;
        }
    }
    /// <summary>
    /// Carries no serialization attributes and holds only ids for an arrangement and a competition
    /// instance.
    /// </summary>
    public class StevneViewLive
    {
        public int arrangementId {get;set;}
        public string instanceIdArrangement {get;set;}
        public string arrInrxId {get;set;}
        public string instanceId {get;set;}

    }
    [DataContract]
    public enum ResultStatus
    {
        /// <summary>
        /// First member, so it has the value 0 and a default ResultStatus reads incomplete.
        /// </summary>
        incomplete,
        complete,    
        dnf,
        dns,
        dsq
    }
}
