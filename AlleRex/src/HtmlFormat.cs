/*
 * Keeps a database proxy handed to its constructor and exposes a pair of static message events,
 * raised through private helpers only when a handler is attached.
 */
using System;

using SyneTro;
using WelveVio;
using NorveRo;
using SfpDbWcfProxy;

namespace AlleRex
{
    public class HtmlFormat
    {
        private SfpDbWcfProxy.SfpDbWcfProxy dbClient;
        public static event message sendInfo;
        public static event message sendError;

        /// <summary>
        /// Although passed by ref, the proxy reference is copied into the field, so later
        /// reassigning the caller's variable does not affect this instance.
        /// </summary>
        public HtmlFormat(ref SfpDbWcfProxy.SfpDbWcfProxy dbClient)
        {
            this.dbClient = dbClient;           
        }
        private void sendInfoMsg(string s)
        {
            try
            {
                if (sendInfo != null)
                    sendInfo(s);
            }
            catch (Exception ex) { sendError("AlleRex.HtmlFormat:sendInfoMsg: " + ex.ToString()); }
        }
        private void sendErrorMsg(string s)
        {
            try
            {
                if (sendError != null)
                    sendError(s);
            }
            catch (Exception ex) { sendError("AlleRex.HtmlFormat:sendErrorMsg: " + ex.ToString()); }
        }
    }
}
