
/*
 * Organization levels valued 0 to 3; Krets and Klubb are aliases of Region and Club.
 */
namespace GardaBex.Pelnetia.Entities.SA2
{
    #region Main Class
    public enum OrganizationFederationType
    {
        None, Federation, Region, Club,
        Krets = Region, Klubb = Club
    }
    #endregion

}
