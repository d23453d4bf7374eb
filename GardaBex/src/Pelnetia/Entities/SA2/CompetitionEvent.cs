
namespace GardaBex.Pelnetia.Entities.SA2
{
    /// <summary>
    /// Pairs one class with one discipline within a competition and holds the entry fee for that
    /// pairing.
    /// </summary>
    public class CompetitionEvent
    {
        public string id { get; set; }
        public string competitionId { get; set; }
        public string classId { get; set; }
        public string disciplineId { get; set; }
        public double entryFee { get; set; }
    }
}
