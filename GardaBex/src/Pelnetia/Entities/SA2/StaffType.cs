
/*
 * Staff roles valued 0 to 2, each with one alias; with no None member, an unset value is
 * CompetitionLeader.
 */
namespace GardaBex.Pelnetia.Entities.SA2
{
    #region Main Class
    public enum StaffType
    {
        CompetitionLeader, JuryMember, Judge,
        ArrangementsLeder = CompetitionLeader, OverDommer = JuryMember, TekniskDelegert = Judge
    }
    #endregion
}
