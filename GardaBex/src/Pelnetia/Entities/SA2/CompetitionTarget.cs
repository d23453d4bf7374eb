
namespace GardaBex.Pelnetia.Entities.SA2
{
    /// <summary>
    /// A named target that belongs to one competition through competitionId.
    /// </summary>
    public class CompetitionTarget
    {
        public string id { get; set; }
        public string name { get; set; }
        public string competitionId { get; set; }
    }
}
