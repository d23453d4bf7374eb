/*
 * Describes one heat of a competition, with its start time, an optional capacity, and lists that
 * link it to disciplines and targets by heat id.
 */
using System;
using System.Collections.Generic;

namespace GardaBex.Pelnetia.Entities.SA2
{
    public class CompetitionHeat
    {
        public string id { get; set; }
        public string name { get; set; }
        public DateTime startTime { get; set; }
        public int? capacity { get; set; }
        public string competitionId { get; set; }
        public List<ExtCompetitionHeatDiscipline> disciplines { get; set; }
        public List<CompetitionHeatTarget> targets { get; set; }
    }
}
