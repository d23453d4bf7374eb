
namespace GardaBex.Pelnetia.Entities.SA2
{
    /// <summary>
    /// Links a person to a competition with a StaffType value.
    /// </summary>
    public class CompetitionStaff
    {
        public string id { get; set; }
        public StaffType type { get; set; }
        public string competitionId { get; set; }
        public string personId { get; set; }
    }
}
