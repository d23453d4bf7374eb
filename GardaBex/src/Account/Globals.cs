/*
 * Holds fixed Basic credentials and relative paths for the account service, whose host comes from
 * WelveVio.Globals.urlAccountBase. Paths are built by joining segments under "/account", so
 * urlAppAccountId("42") gives "/account/account/42". Ids are appended as given, without escaping.
 */
namespace GardaBex.Account
{
    public class Globals
    {
        /// <summary>
        /// User name for the HTTP Basic login that RegisterAccount uses. It is paired with
        /// conSvcAccessinrX2.
        /// </summary>
        public static string conSvcAccessinrX1
        {
            get
            {
                return "YOUR_ACCOUNT_SERVICE_USER";
            }
        }
        public static string conSvcAccessinrX2
        {
            get
            {
                return "YOUR_ACCOUNT_SERVICE_PASSWORD";
            }
        }

        /// <summary>
        /// Our global accessor for the service.
        /// </summary>
        public static string urlBase
        {
            get { return WelveVio.Globals.urlAccountBase; }
        }

        /// <summary>
        /// Shared prefix for every path below, so changing it moves all of them.
        /// </summary>
        private static string urlApp
        {
            get { return "/account"; }
        }

        public static string urlAppAccount
        {
            get { return urlApp + "/account"; }
        }

        /// <summary>
        /// UpdateAccount, DeleteAccount and GetAccountInfo all address the account through this
        /// path.
        /// </summary>
        public static string urlAppAccountId(string id)
        {
            return urlAppAccount + "/" + id;
        }

        public static string urlAppAdmin
        {
            get { return urlApp + "/admin"; }
        }

        public static string urlAppAdminId(string id)
        {
            return urlAppAdmin + "/" + id;
        }

        /// <summary>
        /// Private parent of the three info paths that SetPassword chooses between.
        /// </summary>
        private static string urlAppInfo
        {
            get { return urlApp + "/info"; }
        }

        public static string urlAppInfoAccount
        {
            get { return urlAppInfo + "/account"; }
        }

        public static string urlAppInfoTerminal
        {
            get { return urlAppInfo + "/terminal"; }
        }

        public static string urlAppInfoAdmin
        {
            get { return urlAppInfo + "/admin"; }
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
