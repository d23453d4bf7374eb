
namespace GardaBex.Pelnetia.Entities.SA2
{
    /// <summary>
    /// Links one heat to one discipline; CompetitionHeat.disciplines holds a list of these.
    /// </summary>
    public class ExtCompetitionHeatDiscipline
    {
        public string heatId { get; set; }
        public string disciplineId { get; set; }
    }
}
