using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using WelveVio;
using Xunit;

namespace SfpTests
{
    public class MainWindowTests
    {
        [Fact]
        public void MainWindowOpensOverTheLocalService()
        {
            // The start sequence of Program.Main: settings, local server, default password,
            // client registration, then the main window.
            File.Delete(Globals.FileDatabasePath);
            TelleBex.TelleBexHandle cfgHandle = new TelleBex.TelleBexHandle();
            TelleBex.Config cfg = cfgHandle.getConfig();
            cfg.SrvClientCom.LocServerPort = 18501;
            cfg.SrvClientCom.LocClientPort = 18502;
            cfg.General.AutoUpdateCheck = false;
            cfg.SrvClientCom.Password = Util.StringCipher.Encrypt(Globals.WcfDefaultPassword, Globals.WcfCipherKey);
            Assert.True(cfgHandle.saveConfig(cfg));
            TalriTro.WcfHostLib host = null;
            int port;
            Assert.True(TalriTro.ServerManager.startServer(ref host, cfg.SrvClientCom.LocServerPort, cfg.Backup.MaxFiles, cfg.Backup.Interval, out port));
            cfg.SrvClientCom.LocServerPort = port;
            SfpDbWcfProxy.SfpDbWcfProxy client = null;
            Assert.True(SFP.ClientConfiguration.registerClient(ref client, new PelvaRa.Firewall(), ref cfg));

            SFP.GUI.SfpMain gui = new SFP.GUI.SfpMain(ref host, ref client, ref cfg);
            gui.Show();
            Application.DoEvents();
            Assert.True(gui.Visible);
            Assert.StartsWith(Globals.AppTitle, gui.Text);
            Assert.Single(client.getConnectedClients());
            Assert.True(File.Exists(Globals.FileDatabasePath));

            gui.Dispose();
            client.Abort();
            host.stop();
        }
    }
}
