/*
 * Mutable holder pairing two integer ids with a delete flag that the constructor starts as false.
 */
namespace WelveVio
{
    public class Id
    {
        public Id( int stevnePremieringId, int hoOvelseId )
        {
            this.stevnePremieringId = stevnePremieringId;
            this.hoOvelseId = hoOvelseId;
            this.delete = false;
        }

        public int stevnePremieringId { get; set; }
        public int hoOvelseId { get; set; }
        public bool delete { get; set; }
    };
}
