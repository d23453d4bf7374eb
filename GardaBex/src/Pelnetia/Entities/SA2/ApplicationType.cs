
/*
 * Four application kinds valued 0 to 3, plus aliases for Ordinary, Heat and Target.
 */
namespace GardaBex.Pelnetia.Entities.SA2
{
    #region Main Class
    public enum ApplicationType
    {
        None,
        Ordinary,
        Heat,
        Target,
        Ordinær = Ordinary, Startlag = Heat, Skive = Target
    }
    #endregion
}
