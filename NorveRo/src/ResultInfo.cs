/*
 * Serializable container grouping a list of ResHovedOvelse results with one Stevne and one Klubb.
 */
using System;
using System.Collections.Generic;
using SyneTro;
using NorveRo.Result;

namespace NorveRo
{
    [Serializable]
    public class ResultInfo
    {
        public List<ResHovedOvelse> result { get; set; }
        public Stevne stevne { get; set; }
        public Klubb klubb { get; set; }
    }

}
