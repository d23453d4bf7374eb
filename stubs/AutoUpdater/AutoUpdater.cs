// Stand-in for Autoupdater.NET (package not served): the members the main program calls. Start reads
// the update manifest (<item><version/><url/></item>) at the URL it is given, compares its version
// with the running program's and reports through CheckForUpdateEvent (null args: manifest not read).
using System;
using System.Net;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using System.Xml;

namespace AutoUpdaterDotNET
{
    public delegate void CheckForUpdateEventHandler(UpdateInfoEventArgs args);

    public class UpdateInfoEventArgs : EventArgs
    {
        public bool IsUpdateAvailable { get; set; }
        public Version CurrentVersion { get; set; }
        public Version InstalledVersion { get; set; }
        public string DownloadURL { get; set; }
    }

    public static class AutoUpdater
    {
        /// <summary>
        /// Neither flag is read in this stub; Autoupdater.NET uses them to show or hide those
        /// buttons on its update form.
        /// </summary>
        public static bool ShowSkipButton = true;
        public static bool ShowRemindLaterButton = true;

        public static event CheckForUpdateEventHandler CheckForUpdateEvent;

        public static void Start(string appCast)
        {
            SynchronizationContext context = SynchronizationContext.Current;
            Version installed = (Assembly.GetEntryAssembly() ?? Assembly.GetCallingAssembly()).GetName().Version;
            new Thread(() =>
            {
                UpdateInfoEventArgs args = read(appCast, installed);
                if (context != null) context.Post(_ => report(args), null);
                else report(args);
            }) { IsBackground = true }.Start();
        }

        private static UpdateInfoEventArgs read(string appCast, Version installed)
        {
            try
            {
                XmlDocument doc = new XmlDocument();
                using (WebClient client = new WebClient())
                {
                    doc.LoadXml(client.DownloadString(appCast));
                }
                Version current = new Version(doc.SelectSingleNode("item/version").InnerText.Trim());
                return new UpdateInfoEventArgs
                {
                    CurrentVersion = current,
                    InstalledVersion = installed,
                    DownloadURL = doc.SelectSingleNode("item/url")?.InnerText.Trim(),
                    IsUpdateAvailable = current > installed
                };
            }
            catch (Exception)
            {
                return null;
            }
        }

        private static void report(UpdateInfoEventArgs args)
        {
            if (CheckForUpdateEvent != null) CheckForUpdateEvent(args);
            else if (args != null && args.IsUpdateAvailable) ShowUpdateForm(args);
        }

        public static void ShowUpdateForm(UpdateInfoEventArgs args)
        {
            // Only a message box with the two versions and the link is shown, whereas
            // Autoupdater.NET opens its update form with download, skip and remind-later buttons.
            MessageBox.Show("Versjon " + args.CurrentVersion + " er tilgjengelig (installert: " + args.InstalledVersion + ").\r\n" +
                args.DownloadURL, "Oppdatering tilgjengelig", MessageBoxButtons.OK, MessageBoxIcon.Information);
        }
    }
}
