/*
 * Tests the program's startup path end to end. The start helper repeats the settings, server,
 * registration and main-window steps, and the tests check what the window does on close and on the
 * next start. They also check how a second copy finds a running server and registers against it,
 * and how an old database is upgraded. The tests share the database file and the saved config, so
 * they delete the files they depend on first, and the test assembly turns off parallel test runs.
 * Private fields of forms are reached by reflection through field.
 */
using System;
using System.IO;
using System.Linq;
using System.Net.Sockets;
using System.Reflection;
using System.Windows.Forms;
using WeifenLuo.WinFormsUI.Docking;
using WelveVio;
using Xunit;

namespace SfpTests
{
    public class MainWindowTests
    {
        /// <summary>
        /// The start sequence of Program.Main: settings, local server, default password, client
        /// registration, then the main window.
        /// </summary>
        private static SFP.GUI.SfpMain start(out TalriTro.WcfHostLib host, out int port)
        {
            // Settings are saved first because the server start and the client registration use
            // the saved config; UseLocalServer is forced so this copy runs its own server.
            TelleBex.TelleBexHandle cfgHandle = new TelleBex.TelleBexHandle();
            TelleBex.Config cfg = cfgHandle.getConfig();
            cfg.SrvClientCom.LocServerPort = 18501;
            cfg.SrvClientCom.LocClientPort = 18502;
            cfg.SrvClientCom.UseLocalServer = true;
            cfg.General.AutoUpdateCheck = false;
            cfg.SrvClientCom.Password = Util.StringCipher.Encrypt(Globals.WcfDefaultPassword, Globals.WcfCipherKey);
            Assert.True(cfgHandle.saveConfig(cfg));
            host = null;
            // startServer reports the port it actually bound, and the config takes that value so
            // that registration reaches this server.
            Assert.True(TalriTro.ServerManager.startServer(ref host, cfg.SrvClientCom.LocServerPort, cfg.Backup.MaxFiles, cfg.Backup.Interval, out port));
            cfg.SrvClientCom.LocServerPort = port;
            SfpDbWcfProxy.SfpDbWcfProxy client = null;
            Assert.True(SFP.ClientConfiguration.registerClient(ref client, new PelvaRa.Firewall(), ref cfg));
            SFP.GUI.SfpMain gui = new SFP.GUI.SfpMain(ref host, ref client, ref cfg);
            gui.Show();
            // Processes pending window messages so the form has finished loading before the caller
            // inspects it.
            Application.DoEvents();
            return gui;
        }

        /// <summary>
        /// Reads a non-public instance field of the form's runtime type; throws when the name is
        /// unknown.
        /// </summary>
        private static T field<T>(Form f, string name)
        {
            return (T)f.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(f);
        }

        [Fact]
        public void MainWindowOpensOverTheLocalServiceClosesItAndReloadsItsLayout()
        {
            // Both the database and the saved dock layout are removed, so the first start creates
            // the database and restores no views.
            File.Delete(Globals.FileDatabasePath);
            string layout = Path.Combine(Path.GetDirectoryName(Application.ExecutablePath), Globals.ConfigFileDockPanel);
            File.Delete(layout);
            TalriTro.WcfHostLib host;
            int port;
            SFP.GUI.SfpMain gui = start(out host, out port);
            Assert.StartsWith(Globals.AppTitle, gui.Text);
            Assert.True(File.Exists(Globals.FileDatabasePath));
            // Exactly one client, this window's own proxy, is registered with the new server.
            Assert.Single(field<SfpDbWcfProxy.SfpDbWcfProxy>(gui, "dbClient").getConnectedClients());

            // Vis > Klubber og Personer, then Fil > Lukk's close: layout saved, client closed, server stopped.
            field<ToolStripMenuItem>(gui, "klubberOgDeltakereToolStripMenuItem").PerformClick();
            // Each check after Close confirms one close step; the TcpClient connect must fail with
            // SocketException because nothing listens on the port any more.
            gui.Close();
            Assert.Contains("SFP.GUI.SfpKlubbSkytt", File.ReadAllText(layout));
            Assert.Equal(System.ServiceModel.CommunicationState.Closed, field<SfpDbWcfProxy.SfpDbWcfProxy>(gui, "dbClient").State);
            Assert.Throws<SocketException>(() => new TcpClient("127.0.0.1", port));
            gui.Dispose();

            // The next start shows the view again.
            gui = start(out host, out port);
            // The restored view must be among the dock panel's contents, not only named in the
            // layout file.
            Assert.Contains(field<DockPanel>(gui, "dockPanel").Contents, c => c is SFP.GUI.SfpKlubbSkytt);
            gui.Close();
            gui.Dispose();
        }

        [Fact]
        public void ASecondCopyFindsTheServerByItsSearchRegistersAsClientAndSeesTheFirstCopysData()
        {
            // Set before the first copy starts, so its broadcasts go to the loopback interface,
            // where the search in this process can receive them.
            Environment.SetEnvironmentVariable("SFP_BCAST_ADDRESS", "127.0.0.1");
            TalriTro.WcfHostLib host;
            int port;
            SFP.GUI.SfpMain first = start(out host, out port);
            SfpDbWcfProxy.SfpDbWcfProxy db = field<SfpDbWcfProxy.SfpDbWcfProxy>(first, "dbClient");
            // Inserted through the first copy's proxy, so the second copy can only see it by
            // reading from the same server.
            db.insertKlubb(new SyneTro.Klubb { navn = "Fjernby Skytterlag", kortnavn = "Fjernby", KretsId = db.getKrets().First().Id });

            // The second copy's Preferanser > Server: external server, searched for while the first
            // one allows external clients (and so broadcasts) on 127.0.0.1.
            TelleBex.Config cfg = new TelleBex.TelleBexHandle().getConfig();
            // The second copy uses an external server and its own client port, so its callbacks do
            // not collide with the first copy's.
            cfg.SrvClientCom.UseLocalServer = false;
            cfg.SrvClientCom.ExtClientPort = 18503;
            SFP.GUI.SfpPreferanser prefs = new SFP.GUI.SfpPreferanser(ref cfg);
            SFP.GUI.SfpPreferanser firstPrefs = field<SFP.GUI.SfpPreferanser>(first, "prefs");
            // Set on the first copy's preferences form; these settings are what let its server
            // answer the search.
            field<ComboBox>(firstPrefs, "comCombLocServerIp").SelectedItem = "127.0.0.1";
            field<CheckBox>(firstPrefs, "comChkAllowExtClients").Checked = true;
            // Answers the server selection dialog that the search opens. Every 200 ms it looks for
            // a row whose second column is the first server's port. After 100 ticks with the
            // dialog open but no such row, about 20 seconds, it closes the dialog, so the address
            // assertion fails instead of the test hanging.
            int ticks = 0;
            System.Windows.Forms.Timer answer = new System.Windows.Forms.Timer { Interval = 200 };
            answer.Tick += (s, e) =>
            {
                Form dlg = Application.OpenForms.OfType<WelveVio.GUI.SfpSelectServer>().FirstOrDefault();
                if (dlg == null) return;
                ListView lv = field<ListView>(dlg, "lvServer");
                ListViewItem item = lv.Items.Cast<ListViewItem>().FirstOrDefault(i => i.SubItems[1].Text == port.ToString());
                if (item == null && ++ticks < 100) return;
                answer.Stop();
                if (item == null) { dlg.Close(); return; }
                // Any preselected row is cleared, so OK applies to the matching server only.
                lv.SelectedItems.Clear();
                item.Selected = true;
                field<Button>(dlg, "btnOk").PerformClick();
            };
            answer.Start();
            // The search handler is invoked directly and returns once the dialog has closed; it
            // fills the external address and port fields, which are then copied into cfg.
            prefs.GetType().GetMethod("ComBtnServerSearch_Click", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(prefs, new object[] { null, EventArgs.Empty });
            cfg.SrvClientCom.ExtServerIp = field<TextBox>(prefs, "comTxtExtServerIp").Text;
            cfg.SrvClientCom.ExtServerPort = (int)field<NumericUpDown>(prefs, "comNumExtServerPort").Value;
            Assert.Equal("127.0.0.1:" + port, cfg.SrvClientCom.ExtServerIp + ":" + cfg.SrvClientCom.ExtServerPort);

            // As Program.Main starts a client of a remote server: register, compare versions, open.
            SfpDbWcfProxy.SfpDbWcfProxy client = null;
            Assert.True(SFP.ClientConfiguration.registerClient(ref client, new PelvaRa.Firewall(), ref cfg));
            // The version check against the server comes before the window opens.
            Assert.True(client.CheckVersion(Cmn.getVersion(typeof(SFP.GUI.SfpMain).Assembly)));
            TalriTro.WcfHostLib noHost = null;
            // A null host makes SfpMain run as a client of a remote server, which the title suffix
            // shows.
            SFP.GUI.SfpMain second = new SFP.GUI.SfpMain(ref noHost, ref client, ref cfg);
            second.Show();
            Application.DoEvents();
            Assert.Equal(Globals.AppTitle + " :: Klient", second.Text);
            // The club inserted through the first copy appears in the second copy's club list.
            Assert.Contains(field<ListView>(field<SFP.GUI.SfpKlubbSkytt>(second, "klubbSkytt"), "listViewKlubb").Items.Cast<ListViewItem>(), i => i.Text == "Fjernby Skytterlag");
            // Both copies' proxies are registered with the first copy's server.
            Assert.Equal(2, db.getConnectedClients().Count);
            second.Close();
            second.Dispose();
            first.Close();
            first.Dispose();

            // With the first copy closed the client's start fails as a failed registration, so
            // Program.Main gives its own message and switches to the local server.
            Assert.False(SFP.ClientConfiguration.registerClient(ref client, new PelvaRa.Firewall(), ref cfg));
        }

        [Fact]
        public void AnOlderDatabaseIsUpgradedAndKeepsItsData()
        {
            // A database of an older version: no Info.inrxId, an older version number.
            File.Delete(Globals.FileDatabasePath);
            // Constructing SyraDor is relied on to create the database file, which the raw SQL
            // below then edits.
            new SyraDor.SyraDor();
            using (var conn = new Microsoft.Data.Sqlite.SqliteConnection("Data Source=" + Globals.FileDatabasePath))
            {
                conn.Open();
                var cmd = conn.CreateCommand();
                // Lowers the stored version and drops Info.inrxId, so the file looks like one from
                // before that column existed.
                cmd.CommandText = "UPDATE Info SET versjon='0.9.0.0'; ALTER TABLE Info DROP COLUMN inrxId;";
                cmd.ExecuteNonQuery();
            }

            // As Program.Main prepares the database.
            string found;
            // verifyDbVersion rejects the file and reports its version; checkIfNewerDbVersion is
            // false, so the file is not from a newer program.
            Assert.False(Cmn.verifyDbVersion(Globals.FileDatabasePath, Globals.ValidDbVersions, out found));
            Assert.Equal("0.9.0.0", found);
            Assert.False(Cmn.checkIfNewerDbVersion(found));
            string log;
            // The patch must succeed, and its log must name the column it restored.
            Assert.True(new SfpDbPatchLib.SfpDbPatchUpdate().update(Globals.FileDatabasePath, found, out log));
            Assert.Contains("Info.inrxId", log);

            Assert.True(Cmn.verifyDbVersion(Globals.FileDatabasePath, Globals.ValidDbVersions, out found));
            using (var ctx = new SyneTro.Ctx())
            {
                // After the upgrade the version is accepted again, all 24 class rows are still
                // there and Info has an instanceId.
                Assert.Equal(24, ctx.Klasse.Count());
                Assert.NotNull(ctx.Info.Single().instanceId);
            }
        }
    }
}
