/*
 * Serializable Bane model with navn and an integer standpl, linked to one BaneLok and one BaneType
 * through an Id property alongside each reference.
 */
using System;

namespace SyneTro
{
    // domain modelclass
    [Serializable]
    public class Bane
    {
        public int Id { get; set; }
        public string navn { get; set; }
        public int standpl { get; set; }

        // navigation properties
        public int BaneLokId { get; set; }
        public BaneLok BaneLok { get; set; }

        public int BaneTypeId { get; set; }
        public BaneType BaneType { get; set; }


    }

}
