/*
 * Plain mutable container for five integer values, with no validation, defaults beyond zero, or
 * behaviour.
 */
namespace SFP.GUI
{
    public class TableInfo
    {
        public int id { get; set; }
        public int rowType { get; set; }
        public int perSerie { get; set; }
        public int seriesCount { get; set; }
        public int seriePerRang { get; set; }
    }
}
