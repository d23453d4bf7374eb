namespace GardaBex.Account.Entities
{

    /// <summary>
    /// This is the body that sets a new password through SetPassword.
    /// </summary>
    public class PwdInfo
    {
        public string password { get; set; }

        public PwdInfo(string password)
        {
            this.password = password;
        }
    }
}
