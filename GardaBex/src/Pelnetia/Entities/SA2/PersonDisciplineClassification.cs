/*
 * Gives a person a class in a discipline for one periodYear.
 */
namespace GardaBex.Pelnetia.Entities.SA2
{
    public class PersonDisciplineClassification
    {
        public string personId { get; set; }
        public string disciplineId { get; set; }
        public string classId { get; set; }
        public int periodYear { get; set; }
    }
}
