/*
 * Keeps at most one splash window in a static field. ShowSplashScreen creates and shows it and
 * subscribes setInfo to the bootInfo events of Program and SfpMain. CloseForm unsubscribes both,
 * closes the window and clears the field, so a later ShowSplashScreen can start anew.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace SFP.GUI
{
    /// <summary>
    /// Start-up splash. Shows the boot messages of Program and SfpMain until CloseForm.
    /// It lives on the starting thread and repaints on each message.
    /// </summary>
    public class SfpSplash : Form
    {
        private static SfpSplash splash;

        private Label lblInfo;

        private SfpSplash()
        {
            FormBorderStyle = FormBorderStyle.None;
            StartPosition = FormStartPosition.CenterScreen;
            ShowInTaskbar = false;
            BackgroundImage = Properties.Resources.splash_inrx_red;
            BackgroundImageLayout = ImageLayout.Stretch;
            ClientSize = new Size(480, 270);
            lblInfo = new Label();
            lblInfo.Dock = DockStyle.Bottom;
            lblInfo.Height = 24;
            lblInfo.BackColor = Color.Transparent;
            lblInfo.ForeColor = Color.White;
            lblInfo.Text = "inrX " + Application.ProductVersion;
            Controls.Add(lblInfo);
        }

        public static void ShowSplashScreen()
        {
            // A second call while a splash exists does nothing.
            if (splash != null) return;
            splash = new SfpSplash();
            Program.bootInfo += splash.setInfo;
            SfpMain.bootInfo += splash.setInfo;
            splash.Show();
            // Refresh paints at once instead of waiting for the message loop.
            splash.Refresh();
        }

        public static void CloseForm()
        {
            if (splash == null) return;
            // Unsubscribing before Close keeps later boot messages from reaching the closed label.
            Program.bootInfo -= splash.setInfo;
            SfpMain.bootInfo -= splash.setInfo;
            splash.Close();
            splash = null;
        }

        private void setInfo(string msg)
        {
            lblInfo.Text = msg;
            // Repaints immediately, so each message shows even while start-up work holds the
            // thread.
            lblInfo.Refresh();
        }
    }
}
