/*
 * One heat in an event update: its id, nr, date, RangId and exVariant, all plain values.
 */
using System;

namespace GardaBex.Live.Entities.Update
{

    public class HeatUpdateDTO
    {
        public string PelnetiaAccountId { get; set; }
        public string InrXHeatId { get; set; }
        public int nr { get; set; }
        public DateTime date { get; set; }
        public int RangId { get; set; }
        public int exVariant { get; set; }
    }
}
