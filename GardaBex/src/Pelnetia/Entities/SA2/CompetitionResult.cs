/*
 * Stores one placing per person, discipline and class; rankingScore is nullable and may be absent,
 * while score is a plain double that is 0 when unset.
 */
namespace GardaBex.Pelnetia.Entities.SA2
{
    public class CompetitionResult
    {
        public string personId { get; set; }
        public string organizationId { get; set; }
        public string disciplineId { get; set; }
        public string classId { get; set; }
        public int position { get; set; }
        public double? rankingScore { get; set; }
        public double score { get; set; }
    }
}
