
namespace GardaBex.Pelnetia.Entities.SA2
{
    public class CompetitionHeatTarget
    {
        public string id { get; set; }
        public string heatId { get; set; }
        /// <summary>
        /// Pairs a target id with its name inside a heat's target list.
        /// </summary>
        public string targetId { get; set; }
        public string targetName { get; set; }
    }
}
