/*
 * Describes a Lag tied to one Stevne, one OvelseDef and one Mklasse, each held by id and as an
 * object, with four flags: mestKm, mestDm, mestNm and mix.
 */
using System;

namespace SyneTro
{
    [Serializable]
    public class Lag
    {
        public int Id { set; get; }
        public string navn { set; get; }
        public bool mestKm { set; get; }
        public bool mestDm { set; get; }
        public bool mestNm { set; get; }
        public bool mix { set; get; }
        public int OvelseDefId { set; get; }
        public OvelseDef OvelseDef { set; get; }
        public int StevneId { set; get; }
        public Stevne Stevne { set; get; }
        public int MklasseId { set; get; }
        public Mklasse Mklasse { set; get; }

    }
}
