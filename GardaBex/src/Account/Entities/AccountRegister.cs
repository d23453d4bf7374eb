/*
 * Request body for account registration. The property names become the JSON keys sent to the
 * account service.
 */
namespace GardaBex.Account.Entities
{

    public class AccountRegister
    {
        public string rubicId { get; set; }
        public string sa2Id { get; set; }
        public string nifId { get; set; }
        public string password { get; set; }
        public string fullname { get; set; }
        public string email { get; set; }
        public string _swVersion { get; set; }
        public string _devTypeName { get; set; }
    }
}
