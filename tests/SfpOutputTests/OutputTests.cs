using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using SFP.GUI;
using WelveVio;
using Xunit;

namespace SfpOutputTests
{
    [Collection("sfp")]
    public class OutputTests
    {
        readonly Srv srv;

        public OutputTests(Srv srv) { this.srv = srv; }

        string page(SfpSelectView view, string button, string radio = null)
        {
            string html = null;
            srv.Run(() =>
            {
                if (radio != null)
                    srv.Get<RadioButton>(view, radio).Checked = true;
                SfpHtmlView htmlView = srv.Get<SfpHtmlView>(srv.main, "htmlView");
                htmlView.showHtmlPage(string.Empty);
                Srv.Click(view, button);
                html = srv.Get<string>(htmlView, "html");
            });
            return html;
        }

        [Fact]
        public void Views_show_results_clubs_shootoff_cards_prizes_and_one_result()
        {
            SfpSelectView view = srv.Get<SfpSelectView>(srv.main, "selectView");
            srv.Run(() => Srv.Click(srv.main, "velgVisningToolStripMenuItem_Click"));
            Assert.Contains("Kari Nordmann", page(view, "btnResultatVis_Click", "radioResResultat"));
            Assert.Contains("Nordby Pistolklubb", page(view, "btnResultatVis_Click", "radioResKlubboversikt"));
            Assert.Contains("<html", page(view, "btnResultatVis_Click", "radioResOmskyting"));
            Assert.Contains("Per Berg", page(view, "btnStartLagVis_Click", "radioStartLag"));
            Assert.Contains("Anne Moe", page(view, "btnStartLagVis_Click", "radioStartLagKort"));
            Assert.Contains("Testby Skytterlag", page(view, "btnPremieRapport_Click"));
            // The user picks a shooter (Kari) and the exercise.
            srv.Run(() => { srv.Get<ComboBox>(view, "cmbResDeltaker").SelectedValue = srv.kariId; srv.Get<ComboBox>(view, "cmbResOvelse").SelectedIndex = 0; });
            Assert.Contains("Kari", page(view, "btnIndResVis_Click"));
            Assert.Contains("<html", page(view, "btnKlasseforing_Click"));
        }

        [Fact]
        public void Save_writes_results_tables_individual_prizes_and_relays_and_mails_them()
        {
            string dir = Path.Combine(Globals.AppPath, "lagret");
            if (Directory.Exists(dir)) Directory.Delete(dir, true);
            Directory.CreateDirectory(dir);
            srv.cfg.Email.Active = true;
            srv.cfg.Email.Server = "127.0.0.1";
            srv.cfg.Email.Port = 18760;
            srv.cfg.Email.FromEmail = "stevne@example.no";
            srv.cfg.Email.AccountUser = Util.StringCipher.Encrypt("stevne", Globals.WcfCipherKey);
            srv.cfg.Email.AccountPassword = Util.StringCipher.Encrypt("hemmelig", Globals.WcfCipherKey);
            srv.cfg.Email.SmtpSecurity = TelleBex.EmailSmtpSecurity.None;
            using (ServicesTests.SmtpServer smtp = new ServicesTests.SmtpServer(18760, "stevne", "hemmelig"))
            {
                SfpSaveFile save = null;
                srv.Run(() =>
                {
                    var db = srv.db; var bind = srv.Get<SFP.CmnBindData>(srv.main, "bind"); var export = srv.Get<AlleRex.Export>(srv.main, "export"); var cfg = srv.cfg;
                    save = new SfpSaveFile(ref db, ref bind, srv.stevne, ref export, ref cfg);
                    srv.Get<ComboBox>(save, "cmbIndDeltaker").SelectedValue = srv.kariId;
                    srv.Get<ComboBox>(save, "cmbIndOvelse").SelectedIndex = 0;
                    srv.Get<ComboBox>(save, "cmboPremYear").SelectedValue = 2026;
                    srv.Get<CheckBox>(save, "chkSendToAllKlubber").Checked = true;
                });
                srv.Run(() => Srv.Click(save, "btnLagre_Click"), Srv.FileName(Path.Combine(dir, "res.pdf")));
                srv.Run(() => { srv.Get<RadioButton>(save, "radXlsx").Checked = true; Srv.Click(save, "btnLagre_Click"); }, Srv.FileName(Path.Combine(dir, "res.xlsx")));
                srv.Run(() => Srv.Click(save, "btnIndSave_Click"), Srv.FileName(Path.Combine(dir, "ind.pdf")));
                srv.Run(() => { srv.Get<RadioButton>(save, "premRadExcel").Checked = true; Srv.Click(save, "btnLagrePremie_Click"); }, Srv.FileName(Path.Combine(dir, "prem.xlsx")));
                srv.Run(() => Srv.Click(save, "BtnLagreInfo_Click"), Srv.FileName(Path.Combine(dir, "info.xlsx")));
                foreach (string f in new[] { "res.pdf", "res.xlsx", "ind.pdf", "prem.xlsx", "info.xlsx" })
                    Assert.True(new FileInfo(Path.Combine(dir, f)).Length > 1000, f);

                srv.Run(() => Srv.Click(save, "btnResSend_Click"), Srv.Yes, Srv.Ok);
                srv.Run(() => Srv.Click(save, "btnIndSend_Click"), Srv.Yes, Srv.Ok);
                srv.Run(() => { srv.Get<RadioButton>(save, "premRadPdf").Checked = true; Srv.Click(save, "btnPremieSend_Click"); }, Srv.Yes, Srv.Ok);
                string[] mails = smtp.Messages.Select(m => System.Text.Encoding.ASCII.GetString(m)).ToArray();
                Assert.Equal(3, mails.Length);
                // Each attachment is named as its file, without the temp folder.
                Assert.Equal(new[] { "20260502-Vårstevnet.pdf", "Vårstevnet 2026 - Kari Nordmann - 25m Test.pdf", "2026 - Testby Skytterlag.pdf" },
                    smtp.Messages.Select(m => MimeKit.MimeMessage.Load(new MemoryStream(m)).Attachments.OfType<MimeKit.MimePart>().Single().FileName));
                Assert.Contains("post@nordby.example", mails[0]);
                Assert.Contains("kari@example.no", mails[1]);
                Assert.Contains("application/pdf", mails[1]);
                Assert.Contains("Premieoversikt fra Testby Skytterlag for 2026", mails[2]);
            }
        }

        [Fact]
        public void Import_and_export_of_clubs_persons_and_entries_and_no_pelnetia_update_unpaid()
        {
            string dir = Path.Combine(Globals.AppPath, "utveksling");
            if (Directory.Exists(dir)) Directory.Delete(dir, true);
            Directory.CreateDirectory(dir);
            int sorby = srv.db.insertKlubb(new SyneTro.Klubb { navn = "Sørby Skytterlag", kortnavn = "SSL", pelnetiaId = "9001", KretsId = srv.db.getKrets().First().Id });
            srv.Run(() => Srv.Click(srv.main, "ekspKlubberOgDeltakereTSM_Click"), Srv.FileName(Path.Combine(dir, "klubber")), Srv.Ok);
            Assert.True(File.Exists(Path.Combine(dir, "klubber.inx")));
            srv.db.deleteKlubb(sorby);
            srv.Run(() => Srv.Click(srv.main, "klubberOgDeltakereToolStripMenuItem1_Click"), Srv.FileName(Path.Combine(dir, "klubber.inx")), Srv.Ok);
            Assert.Contains("1 klubber ble importert", srv.Shown.Last());
            Assert.Single(srv.db.getKlubb(), p => p.navn == "Sørby Skytterlag" && p.pelnetiaId == "9001");

            srv.Run(() => Srv.Click(srv.main, "pamTsmExport_Click"), Srv.FileName(Path.Combine(dir, "pam.xlsx")));
            srv.Run(() => Srv.Click(srv.main, "pamTsmImport_Click"), Srv.FileName(Path.Combine(dir, "pam.xlsx")));
            Assert.Equal(4, srv.db.getDeltakerWithResByArrId(srv.arr).Count);

            // An unpaid account (service level 0) is not offered the PELNETIA update.
            srv.Run(() => Srv.Click(srv.main, "filToolStripMenuItem_DropDownOpening"));
            Assert.False(srv.Get<ToolStripMenuItem>(srv.main, "nIFInformasjonForKlubberOgDeltakereToolStripMenuItem").Enabled);
        }

        [Fact]
        public void Preferences_store_account_passwords_mail_backup_network_presentation_and_logo()
        {
            SfpPreferanser prefs = srv.Get<SfpPreferanser>(srv.main, "prefs");
            string msg;
            Assert.True(new GardaBex.Account.Client().RegisterAccount("5100", "forste1", "", "", "Testby Skytterlag", "post@testby.example", out msg), msg);
            srv.Run(() => Srv.Click(srv.main, "preferanserToolStripMenuItem_Click"));
            Action<Form> logIn = f => { srv.Get<TextBox>(f, "txtPelnetiaId").Text = "5100"; srv.Get<TextBox>(f, "txtPassword").Text = "forste1"; Srv.Click(f, "btnLogIn_Click"); Srv.Ok(f); };
            srv.Run(() => Srv.Click(prefs, "liveBtnLogIn_Click"), logIn);
            Assert.True(srv.cfg.Live.RegisterStatus);
            Assert.Equal("Testby Skytterlag", srv.cfg.Live.Name);
            Assert.Equal(0, srv.cfg.Live.ServiceLevel);
            Assert.False(srv.Get<Button>(prefs, "liveBtnShowStevner").Enabled);
            Action<Form> newPwd = f => { srv.Get<TextBox>(f, "txtPasswd1").Text = "andre22"; srv.Get<TextBox>(f, "txtPasswd2").Text = "andre22"; Srv.Ok(f); };
            srv.Run(() => Srv.Click(prefs, "liveBtnChangePasswd_Click"), newPwd, Srv.Ok);
            GardaBex.Account.Entities.ServiceInfo info;
            Assert.True(new GardaBex.Account.Client().GetAccountInfo("5100", "andre22", out info, out msg), msg);
            srv.Run(() => { srv.Get<TextBox>(prefs, "liveTxtTermPassword").Text = "term1234"; Srv.Click(prefs, "liveBtnSetTermPwd_Click"); }, Srv.Ok);
            Assert.Equal("term1234", Util.StringCipher.Decrypt(srv.cfg.Live.TermPassword, Globals.WcfCipherKey));

            using (new ServicesTests.SmtpServer(18761, "stevne", "hemmelig"))
                srv.Run(() =>
                {
                    srv.Get<CheckBox>(prefs, "emailChkActivate").Checked = true;
                    srv.Get<TextBox>(prefs, "emailTxtEmail").Text = "stevne@example.no";
                    srv.Get<TextBox>(prefs, "emailTxtServer").Text = "127.0.0.1";
                    srv.Get<NumericUpDown>(prefs, "emailNumPort").Value = 18761;
                    srv.Get<TextBox>(prefs, "emailTxtUser").Text = "stevne";
                    srv.Get<TextBox>(prefs, "emailTxtPwd").Text = "hemmelig";
                    srv.Get<RadioButton>(prefs, "emailRadSecNone").Checked = true;
                    Srv.Click(prefs, "emailBtnTest_Click");
                    Srv.Click(prefs, "btnEmail_Click");
                }, Srv.Ok);
            Assert.Contains("Tilkoblingen var vellykket", srv.Shown.Last());
            Assert.Equal(18761, srv.cfg.Email.Port);

            srv.Run(() =>
            {
                srv.Get<NumericUpDown>(prefs, "numDbBkpInterval").Value = 7;
                srv.Get<NumericUpDown>(prefs, "numDbMaxFiles").Value = 3;
                Srv.Click(prefs, "btnBackup_Click");
                srv.Get<CheckBox>(prefs, "comChkAllowExtClients").Checked = true;
                Srv.Click(prefs, "btnDatabase_Click");
                srv.Get<RadioButton>(prefs, "radPrefResRollview").Checked = true;
                Srv.Click(prefs, "btnExtRes_Click");
            });
            Assert.Equal(7, srv.cfg.Backup.Interval);
            Assert.Equal(3, srv.cfg.Backup.MaxFiles);
            Assert.True(srv.cfg.SrvClientCom.AllowExtConnections);
            Assert.False(srv.cfg.Presentation.PageScroll);

            string png = Path.Combine(Globals.AppPath, "logo.png");
            using (var bmp = new System.Drawing.Bitmap(40, 20)) bmp.Save(png, System.Drawing.Imaging.ImageFormat.Png);
            srv.Run(() => Srv.Click(prefs, "btnPrefSelectLogoPath_Click"), Srv.FileName(png));
            Assert.NotNull(srv.cfg.General.logo);

            srv.Run(() => Srv.Click(prefs, "liveBtnLogOut_Click"));
            Assert.False(srv.cfg.Live.RegisterStatus);
            Assert.False(new TelleBex.TelleBexHandle().getConfig().Live.RegisterStatus);
        }

        [Fact]
        public void Database_menu_checks_a_backup_and_asks_before_the_restart_and_drive_sign_in_reports_its_error()
        {
            // A copy of the live database, as the server's backup makes it, read on the UI thread after its WCF calls.
            string bkp = Path.Combine(Globals.AppPath, "kopi.db3");
            File.Copy(Globals.FileDatabasePath, bkp, true);
            srv.Run(() => Srv.Click(srv.main, "gjennopprettSikkerhetskopiToolStripMenuItem_Click"), Srv.FileName(bkp), Srv.No);
            Assert.Contains("Vil du gjennopprette sikkerhetskopien?", srv.Shown.Last());
            srv.Run(() => Srv.Click(srv.main, "slettAlleBrukerdataFraDatabasenToolStripMenuItem_Click"), Srv.No);
            Assert.Contains("Vil du tilbakestille databasen?", srv.Shown.Last());
            Assert.Equal(string.Empty, new TelleBex.TelleBexHandle().getConfig().Database.RestoreDbFileName);
            Assert.False(new TelleBex.TelleBexHandle().getConfig().Database.ResetDatabase);

            // Synchronising is offered only once Drive is active, which needs a Google sign-in; the OAuth client id is a placeholder.
            srv.Run(() => Srv.Click(srv.main, "filToolStripMenuItem_DropDownOpening"));
            Assert.False(srv.Get<ToolStripMenuItem>(srv.main, "databaseSynkroniserTSM").Enabled);
            srv.Run(() => Srv.Click(srv.Get<SfpPreferanser>(srv.main, "prefs"), "dbBtnGoogleDriveLogIn_Click"), Srv.Ok, Srv.Ok);
            Assert.Contains("PelvaRa.GoogleDrive:getUserCredentialOAuth", srv.Shown[srv.Shown.Count - 2]);
            Assert.StartsWith("Feil ved innloggingen", srv.Shown.Last());

            // Two database files in the chosen Drive folder: the sync stops at the warning, and no dialog or error follows.
            string local = Path.Combine(Globals.AppPath, "drive", Globals.FileDatabase);
            Directory.CreateDirectory(Path.GetDirectoryName(local));
            File.WriteAllText(local, "kopi");
            PelvaRa.GoogleDrive drive = new PelvaRa.GoogleDrive();
            string folder = "mappe-" + Guid.NewGuid();
            drive.createFile(local, folder);
            drive.createFile(local, folder);
            srv.cfg.DbDrive.Active = true;
            srv.cfg.DbDrive.Parent = folder;
            srv.cfg.DbDrive.Id = string.Empty;
            try { srv.Run(() => Srv.Click(srv.main, "databaseSynkroniserTSM_Click"), Srv.Ok); }
            finally { srv.cfg.DbDrive.Active = false; }
            Assert.Contains("Det er flere filer med navn " + Globals.FileDatabase, srv.Shown.Last());
            Assert.Equal(2, drive.getFileInfo(Globals.FileDatabase, folder).Count);
        }

        static string waitFor(string file)
        {
            for (int i = 0; i < 100 && !File.Exists(file); i++)
                System.Threading.Thread.Sleep(100);
            System.Threading.Thread.Sleep(300);
            return File.ReadAllText(file);
        }

        [Fact]
        public void Presentation_windows_open_rebuild_their_page_and_close()
        {
            File.Delete(Globals.FileTmpHtmlResultPath);
            File.Delete(Globals.FileTmpHtmlStartlagPath);
            // One window after the other: Mono's duplex client may hand two calls made at once on
            // the one channel each other's replies.
            srv.Run(() => Srv.Click(srv.main, "resultatÅpneToolStripMenuItem_Click"));
            Assert.Contains("Kari Nordmann", waitFor(Globals.FileTmpHtmlResultPath));
            // Saved preferences rebuild the open page.
            File.Delete(Globals.FileTmpHtmlResultPath);
            srv.Run(() => Srv.Click(srv.Get<SfpPreferanser>(srv.main, "prefs"), "btnExtRes_Click"));
            Assert.Contains("Kari Nordmann", waitFor(Globals.FileTmpHtmlResultPath));
            srv.Run(() => Srv.Click(srv.main, "startlagÅpneToolStripMenuItem1_Click"));
            Assert.Contains("<h3>Startliste</h3>", waitFor(Globals.FileTmpHtmlStartlagPath));
            srv.Run(() => { Srv.Click(srv.main, "resultatLukkToolStripMenuItem1_Click"); Srv.Click(srv.main, "startlagLukkToolStripMenuItem2_Click"); });
            Assert.True(srv.Get<Form>(srv.main, "webViewResult").IsDisposed);
            Assert.True(srv.Get<Form>(srv.main, "webViewStartlag").IsDisposed);
            // Fil > Lukk (Application.Exit) raises FormClosing once more on each window open when it began; no error box.
            var closing = typeof(Form).GetMethod("OnFormClosing", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance);
            srv.Run(() => { foreach (string w in new[] { "webViewResult", "webViewStartlag" }) closing.Invoke(srv.Get<Form>(srv.main, w), new object[] { new FormClosingEventArgs(CloseReason.ApplicationExitCall, false) }); });

            // A page shown after the windows closed is saved through its file dialog.
            SfpSelectView view = srv.Get<SfpSelectView>(srv.main, "selectView");
            srv.Run(() => { Srv.Click(srv.main, "velgVisningToolStripMenuItem_Click"); Srv.Click(srv.main, "resultatlisteToolStripMenuItem_Click"); });
            Assert.Contains("Kari Nordmann", page(view, "btnResultatVis_Click", "radioResResultat"));
            string saved = Path.Combine(Globals.AppPath, "visning.html");
            File.Delete(saved);
            srv.Run(() => Srv.Click(srv.Get<SfpHtmlView>(srv.main, "htmlView"), "tsbLagre_Click"), Srv.FileName(saved));
            Assert.Contains("Kari Nordmann", File.ReadAllText(saved));
        }

        [Fact]
        public void Help_lists_the_connected_client_shows_about_and_keeps_the_support_file_for_support_level()
        {
            string[] rows = null;
            srv.Run(() => Srv.Click(srv.main, "visKlienterToolStripMenuItem_Click"),
                f => { rows = srv.Get<ListView>(f, "lstView").Items.Cast<ListViewItem>().Select(p => p.Text).ToArray(); Srv.Close(f); });
            Assert.Equal(new[] { "inrX" }, rows);
            srv.Run(() => Srv.Click(srv.main, "omToolStripMenuItem1_Click"), Srv.Close);
            Assert.IsType<SfpAbout>(srv.Get<Form>(srv, "shownLast"));
            srv.Run(() => Srv.Click(srv.main, "omToolStripMenuItem_DropDownOpening"));
            Assert.False(srv.Get<ToolStripMenuItem>(srv.main, "lagreSupportfilToolStripMenuItem").Enabled);
        }
    }
}