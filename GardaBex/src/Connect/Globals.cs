/*
 * Holds Basic credentials and paths for the token service. Paths sit under "/connect", so
 * urlApptoken is "/connect/token", and the host comes from WelveVio.Globals.urlConnectBase.
 */
namespace GardaBex.Connect
{
    public class Globals
    {
        public static string conSvcAccessAll1
        {
            get
            {
                return "YOUR_CONNECT_SERVICE_USER";
            }
        }
        public static string conSvcAccessAll2
        {
            get
            {
                return "YOUR_CONNECT_SERVICE_PASSWORD";
            }
        }
        // Token expiry should not depend on our general SessionWarnSeconds!
        public static int tokenSkewSeconds
        {
            // GetToken subtracts this from expires_in, so a token counts as expired 60 seconds
            // before the server's stated lifetime ends.
            get { return 60; }
        }

        public static string urlBase
        {
            get { return WelveVio.Globals.urlConnectBase; }
        }

        private static string urlApp
        {
            get { return "/connect"; }
        }

        public static string urlApptoken
        {
            get { return urlApp + "/token"; }
        }

        public static string urlAppLog
        {
            get { return urlApp + "/log"; }
        }

        public static string urlAppLogId(string id)
        {
            return urlAppLog + "/" + id;
        }
    }
}
