/*
 * Plain holder of four integer counts keyed by arrId, with no serialization attributes.
 */
namespace SyneTro
{
    public class ArrangementRangCountView
    {
        public int arrId { get; set; }
        public int felt { get; set; }
        public int bane { get; set; }
        public int luft { get; set; }
    }
}
