/*
 * One entry's result in a competition: comments, last update time, the statDnf, statDns and
 * statDsq flags, a result id, and its series. The constructor starts Series as an empty list.
 */
using System;
using System.Collections.Generic;

namespace GardaBex.Live.Entities.Result
{

    public class ResultResultDTO
    {
        public string PelnetiaAccountId { get; set; }
        public string comments { get; set; }
        public DateTime updated { get; set; }
        public bool statDnf { get; set; }
        public bool statDns { get; set; }
        public bool statDsq { get; set; }
        public string InrXResId { get; set; }
        public List<SeriesResultDTO> Series { get; set; }

        public ResultResultDTO()
        {
            Series = new List<SeriesResultDTO>();
        }
    }
}
