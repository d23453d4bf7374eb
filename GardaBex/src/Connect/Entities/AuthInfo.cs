/*
 * Login body posted by GetToken: the identity, the password, and the client's name and version.
 */
namespace GardaBex.Connect.Entities
{

    public class AuthInfo
    {
        public string pelnetiaId { get; set; }
        public string password { get; set; }
        public string devTypeName { get; set; }
        public string devSwVersion { get; set; }
    }
}
