/*
 * Records one person's entry in one competition event, holding name, birth date and gender
 * together with the ids of the heat, target, organization, discipline and class.
 */
using System;

namespace GardaBex.Pelnetia.Entities.SA2
{
    public class EventParticipation
    {
        public string id { get; set; }
        public string competitionId { get; set; }
        public string competitionEventId { get; set; }
        public string personId { get; set; }
        public string rubicPersonId { get; set; }
        /// <summary>
        /// This is a plain int, while Person.niF_PersonId is int?, so a null value has to be
        /// handled when one is filled from the other.
        /// </summary>
        public int niF_PersonId { get; set; }
        public string firstName { get; set; }
        public string lastName { get; set; }
        public DateTime birthDate { get; set; }
        public string gender { get; set; }
        public string heatId { get; set; }
        public string targetId { get; set; }
        public string organizationId { get; set; }
        public string disciplineId { get; set; }
        public string classId { get; set; }
        public bool participatingInKM { get; set; }
        public bool participatingInDM { get; set; }

        public int _targetNr { get; set; }
    }
}
