/*
 * Mutable holder for three integer ids, set together through the constructor and changeable
 * afterwards through public setters.
 */
namespace WelveVio
{
    public class Ids
    {
        public Ids( int resultatId, int klubbId, int deltakerId)
        {
            this.resultatId = resultatId;
            this.klubbId = klubbId;
            this.deltakerId = deltakerId;
        }

        public int resultatId { get; set; }
        public int klubbId { get; set; }
        public int deltakerId { get; set; }
    };
}
