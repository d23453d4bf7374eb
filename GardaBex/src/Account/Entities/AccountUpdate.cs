/*
 * Body of the account update PUT, carrying only the full name.
 */
namespace GardaBex.Account.Entities
{

    public class AccountUpdate
    {
        public string fullname { get; set; }
    }
}
