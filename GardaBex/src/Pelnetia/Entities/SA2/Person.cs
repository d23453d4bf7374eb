/*
 * Describes one person with contact details, birth date, gender, external ids and three lists of
 * memberships, branch organizations and discipline classifications, each element of which also
 * carries a personId.
 */
using System;
using System.Collections.Generic;

namespace GardaBex.Pelnetia.Entities.SA2
{
    public class Person
    {
        public string id { get; set; }
        public string firstName { get; set; }
        public string lastName { get; set; }
        public string email { get; set; }
        public string mobile { get; set; }
        public DateTime birthDate { get; set; }
        public string gender { get; set; }
        public string rubicPersonId { get; set; }
        public int? niF_PersonId { get; set; }
        public List<Member> memberships { get; set; }
        public List<PersonBranchOrganization> branchOrganizations { get; set; }
        public List<PersonDisciplineClassification> disciplineClassifications { get; set; }
    }
}
