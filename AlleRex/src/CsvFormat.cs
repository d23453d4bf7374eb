/*
 * Holds a semicolon separator constant and two static string-message events; its private helpers
 * raise an event only when a handler is attached and report a throwing handler through the error
 * event.
 */
using System;

using SyneTro;
using WelveVio;
using NorveRo;
using SfpDbWcfProxy;
using System.Windows;
using Util;

namespace AlleRex
{
    public class CsvFormat
    {
        // NIF ~ ';'
        private const string NifSep = ";";

        /// <summary>
        /// Static, so Export's subscriptions apply to the class, not to one instance.
        /// </summary>
        public static event message sendInfo;
        public static event message sendError;

        public CsvFormat()
        {
        }

        private void sendInfoMsg(string s)
        {
            try
            {
                if (sendInfo != null)
                    sendInfo(s);
            }
            catch (Exception ex) { sendError("AlleRex.CsvFormat:sendInfoMsg: " + ex.ToString()); }
        }
        private void sendErrorMsg(string s)
        {
            try
            {
                if (sendError != null)
                    sendError(s);
            }
            catch (Exception ex) { sendError("AlleRex.CsvFormat:sendErrorMsg: " + ex.ToString()); }
        }

    }
}
