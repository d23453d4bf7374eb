/*
 * Flat result row that repeats the seven fields of CompetitionResult and adds the person,
 * organization, discipline and class names, so one object carries both the ids and their display
 * text.
 */
namespace GardaBex.Pelnetia.Entities.DataTransferObjects
{
    public class CompetitionResultDTO
    {
        public string personId { get; set; }
        public string organizationId { get; set; }
        public string disciplineId { get; set; }
        public string classId { get; set; }
        public int position { get; set; }
        public double? rankingScore { get; set; }
        public double score { get; set; }

        public string firstName { get; set; }
        public string lastName { get; set; }
        public string organizationName { get; set; }
        public string disciplineName { get; set; }
        public string className { get; set; }
    }
}
