/*
 * Starts the SIUS client window and allows only one copy to run, unless this launch is marked as a
 * restart through an environment variable.
 */
using System;
using System.Diagnostics;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;

namespace WelleRel
{
    static class Program
    {
        /// <summary>
        /// Sets environment restart variable and starts up.
        /// </summary>
        [STAThread]
        static void Main()
        {
            // Check if this program is restarted
            bool appRestarted = false;
            // A restart is recognised only by the exact value "1"; a missing variable or any other
            // value counts as a normal start.
            if (Environment.GetEnvironmentVariable(WelveVio.Globals.EnvRestartVarInrXSius) != null && Environment.GetEnvironmentVariable(WelveVio.Globals.EnvRestartVarInrXSius).Equals("1"))
            {
                appRestarted = true;
            }

            // Clear restart variable
            Environment.SetEnvironmentVariable(WelveVio.Globals.EnvRestartVarInrXSius, "0");

            // Check if application is running
            Process[] processes = Process.GetProcessesByName(System.IO.Path.GetFileNameWithoutExtension(Assembly.GetEntryAssembly().Location));
            // The process list includes this process, so more than one match means another copy is
            // running. A restarted launch skips the check, so it still starts if the previous copy
            // is still listed.
            if (!appRestarted && processes.Count() > 1)
            {
                MessageBox.Show("inrX-SIUS er allerede startet.", "inrX-SIUS kjører", MessageBoxButtons.OK, MessageBoxIcon.Information);
                Environment.Exit(0);
            }

            // Starts tha application
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            // Application.Run blocks until the main form closes.
            Application.Run(new Form1());
        }
    }
}
