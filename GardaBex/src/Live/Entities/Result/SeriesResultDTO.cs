/*
 * Scores for one series of a result: its Nr and stageNr, the shot count and shotString, and the
 * point fields the service reports, ending with sum.
 */
namespace GardaBex.Live.Entities.Result
{

    public class SeriesResultDTO
    {
        public string PelnetiaAccountId { get; set; }
        public int shotPerSeriesCount { get; set; }
        public string shotString { get; set; }
        public int Nr { get; set; }
        public int stageNr { get; set; }
        public int shotPoints { get; set; }
        public int targetPoints { get; set; }
        public int ixPoints { get; set; }
        public int penaltyPoints { get; set; }
        public int sum { get; set; }
    }
}
