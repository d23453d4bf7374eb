/*
 * Fills the about box with the client name, assembly version and site address, and opens that
 * address when the link is clicked. Failures in either step are not shown here; they are passed as
 * text, prefixed with where they arose, to any handler of the static sendError.
 */
using System;
using System.Diagnostics;
using System.Reflection;
using System.Windows.Forms;
using WelveVio;

namespace SFP.GUI
{
    /// <summary>
    /// Program name, version and web site. Errors go to the static sendError.
    /// </summary>
    public partial class SfpAbout : Form
    {
        public static event message sendError;

        public SfpAbout()
        {
            InitializeComponent();
            try
            {
                this.lblName.Text = Globals.inrxClientName;
                this.lblVersion.Text = "Versjon " + Cmn.getVersion(Assembly.GetExecutingAssembly());
                this.linkSite.Text = Globals.UrlAppSite;
            }
            catch (Exception ex)
            {
                sendError?.Invoke("SFP.GUI.SfpAbout: " + ex.ToString());
            }
        }

        private void linkSite_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            try
            {
                // The scheme is added only here, since the label shows the bare address.
                Process.Start("http://" + Globals.UrlAppSite);
            }
            catch (Exception ex)
            {
                sendError?.Invoke("SFP.GUI.SfpAbout:linkSite_LinkClicked: " + ex.ToString());
            }
        }
    }
}
