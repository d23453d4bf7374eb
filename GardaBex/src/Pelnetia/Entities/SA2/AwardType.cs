/*
 * Three award kinds valued 0, 1 and 2, so an unset value reads as None.
 */
using GardaBex.Pelnetia.Entities.SA2;

namespace GardaBex.Pelnetia.Entities.SA2
{
    #region Main Class
    public enum AwardType
    {
        None, AwardTable, Special
    }
    #endregion
}
