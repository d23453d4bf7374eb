/*
 * Holds two lookup records: a competition type with a name, and a discipline with a code, a branch
 * id, nullable niF_ParentId and niF_Id values and a deleted flag.
 */
namespace GardaBex.Pelnetia.Entities.SA2
{
    public class CompetitionType
    {
        public string id { get; set; }
        public string name { get; set; }
    }

    public class Discipline
    {
        public string id { get; set; }
        public string name { get; set; }
        public string disciplineCode { get; set; }
        public string branchId { get; set; }
        public int? niF_ParentId { get; set; }
        public int? niF_Id { get; set; }
        public bool deleted { get; set; }
    }
}
