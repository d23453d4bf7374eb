/*
 * One series definition within a ResultUpdateDTO: its Nr and stageNr, shots per series, a name and
 * the two liveAllowedDigits strings.
 */
namespace GardaBex.Live.Entities.Update
{

    public class SeriesUpdateDTO
    {
        public string PelnetiaAccountId { get; set; }
        public int shotPerSeriesCount { get; set; }
        public string name { get; set; }
        public string liveAllowedDigits1 { get; set; }
        public string liveAllowedDigits2 { get; set; }
        public int Nr { get; set; }
        public int stageNr { get; set; }
    }
}
