/*
 * Starts the application and opens Form1. Unless the restart variable is exactly "1", it refuses
 * to run when another process with the same executable name is already running. The variable is
 * then reset to "0", so any later restart must set it again.
 */
namespace TalsaZo
{
    using System;
    using System.Linq;
    using System.Windows.Forms;

    /// <summary>
    /// Program to transfer score list from Megalink Competition system to inrX. Starts the form.
    /// </summary>
    internal static class Program
    {
        /// <summary>
        /// Application entry point.
        /// </summary>
        [STAThread]
        private static void Main()
        {
            bool appRestartFlag = false;
            // A missing variable, or any value other than "1", counts as a normal start.
            if (Environment.GetEnvironmentVariable(WelveVio.Globals.EnvRestartVarInrXMl) != null)
            {
                if (Environment.GetEnvironmentVariable(WelveVio.Globals.EnvRestartVarInrXMl).Equals("1"))
                {
                    appRestartFlag = true;
                }
            }
            Environment.SetEnvironmentVariable(WelveVio.Globals.EnvRestartVarInrXMl, "0");

            if (!appRestartFlag)
            {
                // The count includes this process itself, so any count above one means another
                // copy is already running.
                if (System.Diagnostics.Process.GetProcessesByName(System.IO.Path.GetFileNameWithoutExtension(System.Reflection.Assembly.GetEntryAssembly().Location)).Count() > 1)
                {
                    System.Windows.Forms.MessageBox.Show("inrX-ML er allerede startet.", "inrX-ML kjører", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Information);
                    Environment.Exit(0);
                }
            }

            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            Application.Run(new Form1());
        }
    }
}
