
/*
 * Three password kinds valued 0 to 2; Account, Terminal and Admin are aliases with those same
 * values.
 */
namespace GardaBex.Account.Entities
{
    #region Main Class
    public enum PasswordEntity
    {
        velnoNix,
        TermUser,
        TermAdmin,
        // The spellings the program uses.
        Account = velnoNix,
        Terminal = TermUser,
        Admin = TermAdmin
    }
    #endregion
}
