
/*
 * Competition states with fixed values 0 to 3; Statusgodkjent is an alias carrying Approved's
 * value 1.
 */
namespace GardaBex.Pelnetia.Entities.SA2
{
    #region Main Class
    public enum CompetitionStatus
    {
        Application = 0,
        Approved = 1,
        Rejected = 2,
        Cancelled = 3,
        Statusgodkjent = Approved
    }

    #endregion
}
