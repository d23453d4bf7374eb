/*
 * Describes one competition with its contact details, start and end dates, status values, type and
 * facility ids, and four child lists for staff, events, heats and targets. Each child class also
 * carries a competitionId of its own, so a child can point back to this object's id.
 */
using System;
using System.Collections.Generic;

namespace GardaBex.Pelnetia.Entities.SA2
{
    public class Competition
    {
        public string id { get; set; }
        public string title { get; set; }
        public string description { get; set; }
        public string contactEmail { get; set; }
        public string contactAddress1 { get; set; }
        public string contactAddress2 { get; set; }
        public string contactZipCode { get; set; }
        public string contactCity { get; set; }
        public string contactPhoneNumber { get; set; }
        public string contactWebsite { get; set; }
        public string organizationId { get; set; }
        public DateTime startDate { get; set; }
        public DateTime endDate { get; set; }
        public CompetitionStatus status { get; set; }
        public AwardType awardType { get; set; }
        public ApplicationType applicationType { get; set; }
        public string competitionTypeId { get; set; }
        public string facilityId { get; set; }
        public int competitionNumber { get; set; }
        /// <summary>
        /// None of these lists is initialized here, so each is null until it is set.
        /// </summary>
        public List<CompetitionStaff> staff { get; set; }
        public List<CompetitionEvent> events { get; set; }
        public List<CompetitionHeat> heats { get; set; }
        public List<CompetitionTarget> targets { get; set; }
    }
}
