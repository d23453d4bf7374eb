/*
 * Starts the local database service, registers a client and opens SfpMain on its own STA thread
 * with its own message loop, over a freshly seeded database, so output tests can drive the real
 * forms. The constructor's order matters: environment variables and config are written before the
 * server starts, and the event and arrangement ids are saved only after seed has created them. The
 * test thread also waits until the UI thread signals that setup has finished or failed. Tests call
 * Run to execute an action on that thread, while a 200 ms WinForms timer on the same thread finds
 * each new modal box, logs its text to Shown and applies the next queued answer. FileName, Get and
 * Click reach into dialogs and forms by searching their controls or by reflection.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using SyneTro;
using WelveVio;
using Xunit;

namespace SfpOutputTests
{
    /// <summary>
    /// Collection "sfp" shares one Srv among all test classes in it; xUnit creates it once and
    /// disposes it after the collection's last test.
    /// </summary>
    [CollectionDefinition("sfp")]
    public class SfpCollection : ICollectionFixture<Srv> { }

    /// <summary>
    /// 002 as Program.Main starts it (local server, default password, client registration, SfpMain)
    /// on its own UI thread, over a database holding what 002's forms enter: two clubs, four shooters,
    /// a 25 m exercise, "Vårstevnet" 2026 (KM) with one start relay and complete results, prize type A.
    /// The web-service stand-in runs on 18780-18788. Modal boxes the handlers open are answered by
    /// the given answers, in order (a box with no answer fails the run); their texts are kept in Shown.
    /// </summary>
    public class Srv : IDisposable
    {
        public TalriTro.WcfHostLib host;
        public SfpDbWcfProxy.SfpDbWcfProxy db;
        public TelleBex.Config cfg;
        public SFP.GUI.SfpMain main;
        public ServiceStandIn.Server web;
        /// <summary>
        /// Ids created by seed for tests to use; they stay 0 until seed has run inside the
        /// constructor.
        /// </summary>
        public int stevne, arr, startLag, ovBane, kariId, kariResId;
        /// <summary>
        /// Texts of the modal boxes that answer has handled, in order, plus the text of any
        /// exception an answer threw; written on the UI thread and compared by Run after Invoke
        /// returns.
        /// </summary>
        public readonly List<string> Shown = new List<string>();
        /// <summary>
        /// Answers for the current Run, taken front to back by answer; locked because Run fills it
        /// on the test thread while answer drains it on the UI thread.
        /// </summary>
        readonly Queue<Action<Form>> answers = new Queue<Action<Form>>();
        /// <summary>
        /// Modal forms already handled, so a box still open on the next timer tick is neither
        /// counted nor answered twice.
        /// </summary>
        readonly HashSet<Form> answered = new HashSet<Form>();
        Form ui, shownLast;

        public Srv()
        {
            // Set before anything else starts so every later component in this process sees them;
            // 9530 is passed both here as SFP_DEV_PORT_OFFSET and to the web server below.
            Environment.SetEnvironmentVariable("SFP_API_ENV", "Development");
            Environment.SetEnvironmentVariable("SFP_DEV_HOST", "127.0.0.1");
            Environment.SetEnvironmentVariable("SFP_DEV_PORT_OFFSET", "9530");
            web = new ServiceStandIn.Server("127.0.0.1", 9530, Path.Combine(Globals.AppPath, "received"), null);
            web.Start();
            // Removing the database file means seed always writes into an empty database rather
            // than into rows left by an earlier run.
            File.Delete(Globals.FileDatabasePath);
            TelleBex.TelleBexHandle h = new TelleBex.TelleBexHandle();
            cfg = h.getConfig();
            // Fixed server and client ports, no update check and the encrypted default password
            // are saved before the server starts, so registration uses them.
            cfg.SrvClientCom.LocServerPort = 18770;
            cfg.SrvClientCom.LocClientPort = 18771;
            cfg.General.AutoUpdateCheck = false;
            cfg.SrvClientCom.Password = Util.StringCipher.Encrypt(Globals.WcfDefaultPassword, Globals.WcfCipherKey);
            h.saveConfig(cfg);
            int port;
            // A false return from either startup step aborts the fixture with an exception, so no
            // test runs against a half-started server.
            if (!TalriTro.ServerManager.startServer(ref host, cfg.SrvClientCom.LocServerPort, cfg.Backup.MaxFiles, cfg.Backup.Interval, out port)) throw new Exception("server");
            if (!SFP.ClientConfiguration.registerClient(ref db, new PelvaRa.Firewall(), ref cfg)) throw new Exception("register");
            // seed goes through the registered proxy, so it needs the two steps above; its ids are
            // then written into the saved config that SfpMain is given.
            seed();
            cfg.Application.StevneId = stevne;
            cfg.Application.ArrangementId = arr;
            h.saveConfig(cfg);
            // up is signalled by the UI thread once setup has finished or failed; failed carries
            // any exception back to the test thread, which rethrows it.
            ManualResetEvent up = new ManualResetEvent(false);
            Exception failed = null;
            Thread t = new Thread(() =>
            {
                try
                {
                    // Reading Handle forces the window handle to be created, which Control.Invoke
                    // needs; ui itself is never shown.
                    ui = new Form();
                    IntPtr handle = ui.Handle;
                    // SfpMain is built on this thread so it, and every form it opens, belongs to
                    // this message loop.
                    main = new SFP.GUI.SfpMain(ref host, ref db, ref cfg);
                    main.Show();
                    // A WinForms timer ticks on the thread that created it, also while a modal box
                    // runs its own loop, so answer can close boxes opened inside Run's action.
                    System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer { Interval = 200 };
                    timer.Tick += answer;
                    timer.Start();
                }
                catch (Exception ex) { failed = ex; }
                // Signalled after the catch as well, so a setup failure never leaves the
                // constructor waiting forever.
                up.Set();
                // Runs the message loop with no main form; the thread is a background thread, so
                // it does not keep the test process alive.
                Application.Run();
            });
            // WinForms controls and the common file dialogs need a single-threaded apartment.
            t.SetApartmentState(ApartmentState.STA);
            t.IsBackground = true;
            t.Start();
            up.WaitOne();
            if (failed != null) throw failed;
        }

        /// <summary>Runs act on the UI thread; the modal boxes it opens get the answers.</summary>
        public void Run(Action act, params Action<Form>[] answer)
        {
            // Answers left over from an earlier Run are dropped so they cannot be applied to this
            // Run's boxes.
            lock (answers)
            {
                answers.Clear();
                foreach (var a in answer) answers.Enqueue(a);
            }
            // Shown count before the action, so the check below measures only the boxes this Run
            // produced.
            int shown = Shown.Count;
            // Invoke blocks until act returns, and act only returns once every modal box it opened
            // has been answered.
            ui.Invoke(act);
            // Every answer must be used and exactly one box shown per answer. For example,
            // Run(act, Ok) where act opens two boxes gives Ok to the first and cancels the second,
            // so Shown grows by 2 and Equal(1, 2) fails.
            Assert.Empty(answers);
            Assert.Equal(answer.Length, Shown.Count - shown);
        }

        /// <summary>
        /// Timer handler on the UI thread. The open-form list is copied first because answering a
        /// box can close it and change Application.OpenForms during the loop.
        /// </summary>
        void answer(object sender, EventArgs e)
        {
            foreach (Form f in Application.OpenForms.Cast<Form>().ToList())
            {
                // Only modal forms are answered, and a form already recorded is skipped while it
                // is still open.
                if (!f.Modal || answered.Contains(f)) continue;
                answered.Add(f);
                shownLast = f;
                // A form type with a private msgbox_text field reports its message from that
                // field; any other form is described by the texts of its top-level controls,
                // joined by spaces.
                FieldInfo text = f.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance);
                Shown.Add(f.Text + ": " + (text != null ? text.GetValue(f) : string.Join(" ", f.Controls.Cast<Control>().Select(c => c.Text))));
                Action<Form> a;
                lock (answers)
                    a = answers.Count > 0 ? answers.Dequeue() : Close;
                // An answer that throws, such as FileName finding no matching control, is logged
                // into Shown and its box cancelled, so the UI thread carries on.
                try { a(f); }
                catch (Exception ex) { Shown.Add(ex.ToString()); Close(f); }
            }
        }

        /// <summary>
        /// Setting DialogResult on a modal form ends its ShowDialog with that result.
        /// </summary>
        public static void Close(Form f) { f.DialogResult = DialogResult.Cancel; }
        public static void Ok(Form f) { f.DialogResult = DialogResult.OK; }
        public static void Yes(Form f) { f.DialogResult = DialogResult.Yes; }
        public static void No(Form f) { f.DialogResult = DialogResult.No; }

        /// <summary>Types the file name into the file dialog and presses its open/save button.</summary>
        public static Action<Form> FileName(string path)
        {
            // All controls are collected recursively, because the fields of a file dialog sit
            // inside nested containers.
            return f =>
            {
                List<Control> all = new List<Control>();
                Action<Control> walk = null;
                walk = c => { all.Add(c); foreach (Control k in c.Controls) walk(k); };
                walk(f);
                // The name box is the first control of exactly type ComboBox whose text lacks
                // "(*.", which leaves out the file-type filter box; First throws when none
                // matches.
                all.OfType<ComboBox>().First(c => c.GetType() == typeof(ComboBox) && !c.Text.Contains("(*.")).Text = path;
                // The button is matched by its English or Norwegian label, so the answer works in
                // either UI language.
                all.OfType<Button>().First(b => b.Text.Contains("Save") || b.Text.Contains("Open") || b.Text.Contains("Lagre") || b.Text.Contains("Åpne")).PerformClick();
            };
        }

        /// <summary>
        /// Reads a field by name from the object's runtime type, public or not. An unknown name
        /// makes GetField return null and the call throw, and a wrong T throws on the cast; private
        /// fields declared in a base class are not found.
        /// </summary>
        public T Get<T>(object o, string name)
        {
            return (T)o.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.Public).GetValue(o);
        }

        /// <summary>
        /// Calls a private instance event handler as if its control had been clicked, with a null
        /// sender; an exception from the handler surfaces wrapped in a TargetInvocationException.
        /// </summary>
        public static void Click(object form, string handler)
        {
            form.GetType().GetMethod(handler, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(form, new object[] { null, EventArgs.Empty });
        }

        /// <summary>
        /// Stops the web server, drops the proxy without a closing call, then stops the host; the
        /// background UI thread ends with the process.
        /// </summary>
        public void Dispose()
        {
            web.Dispose();
            db.Abort();
            host.stop();
        }

        /// <summary>
        /// All data goes through the registered proxy, and ids are read back from the server's
        /// lookup lists rather than assumed.
        /// </summary>
        void seed()
        {
            int krets = db.getKrets().First().Id;
            int testby = db.insertKlubb(new Klubb { navn = "Testby Skytterlag", kortnavn = "TSL", KretsId = krets, kontonr = "1234.56.78903", epost = "post@testby.example" });
            int nordby = db.insertKlubb(new Klubb { navn = "Nordby Pistolklubb", kortnavn = "NPK", KretsId = krets, epost = "post@nordby.example" });
            Dictionary<string, int> delt = new Dictionary<string, int>();
            // The first two names join the first club and the other two the second; first and last
            // name come from splitting on the space.
            foreach (var d in new[] { "Kari Nordmann", "Ola Hansen", "Per Berg", "Anne Moe" })
                delt[d] = db.insertDeltaker(new Deltaker { fnavn = d.Split(' ')[0], enavn = d.Split(' ')[1], foedselsaar = "01.02.1990", epost = d.Split(' ')[0].ToLower() + "@example.no",
                    KlubbId = d.StartsWith("Kari") || d.StartsWith("Ola") ? testby : nordby });
            kariId = delt["Kari Nordmann"];
            // The main exercise ranked as range (RangeringBaneId) is used for the exercise
            // definition, the prize settings and the start relay alike.
            int hoBane = db.getHovedOvelse().First(p => p.RangeringId == Globals.RangeringBaneId).Id;
            // Two parts of three series each, which matches the six series sums written per result
            // below.
            ovBane = db.insertOvelseDef(new OvelseDef { navn = "25m Test", kortNavn = "25T", HovedOvelseId = hoBane, delovelsenavn1 = "Presisjon", serierpdelovelse1 = 3,
                delovelsenavn2 = "Duell", serierpdelovelse2 = 3, skuddpserie = 5, seriePerRang = 1, klassea = 285, klasseb = 260, klasseforing = true });
            int klasseA = db.getKlasse().First(p => p.navn == "A").Id;
            int mklNone = db.getMklasse().First(p => p.navn == Globals.KlasseNone).Id;
            arr = db.insertArrangement(new Arrangement("Vårstevnet"));
            stevne = db.insertStevne(new Stevne { navn = "Vårstevnet", mesterskapInfo = "Vårstevnet 2026", sted = "Testby", dato = new DateTime(2026, 5, 2, 10, 0, 0), mestKm = true, nifId = 4711,
                stevneledere = "Ola Leder", BaneLokId = db.getBaneLok().First().Id, KlubbId = testby, ArrangementId = arr, LiveProfilId = db.getLiveProfil().First(p => p.active).Id });
            db.insertPremieringStevne(new PremieringStevne { StevneId = stevne, HovedOvelseId = hoBane, premietype = "A", premiestart = 100, premieandel = 30, premiebestem = 0 });
            startLag = db.insertStartLag(new StartLag { nr = 1, dato = new DateTime(2026, 5, 2, 10, 0, 0), ArrangementId = arr, HovedOvelseId = hoBane, stplassleder = string.Empty });
            NorveRo.ResultConv conv = new NorveRo.ResultConv();
            int nr = 0;
            // Standplass counts up in dictionary enumeration order, and every series of a result
            // equals 50 minus that number. The first result gets 49 per series, 147 per part and
            // 294 in total; the fourth gets 46, 138 and 276.
            foreach (var d in delt)
            {
                nr++;
                Deltaker p = db.getDeltakerById(d.Value);
                // The result is inserted as started, then read back to obtain the stored entity,
                // which is filled in and updated.
                int id = db.insertResultatReturnId(new Resultat { StevneId = stevne, DeltakerId = p.Id, OvelseDefId = ovBane, standplass = nr, startLagId = startLag,
                    KlasseId = klasseA, MklasseId1 = mklNone, MklasseId2 = mklNone, KlubbId = p.KlubbId, lagId1 = -1, lagId2 = -1, statinit = true });
                Resultat r = db.getResultatById(id);
                int s = 50 - nr;
                r.delsumDelOvelse1 = s + ";" + s + ";" + s + ";";
                r.delsumDelOvelse2 = s + ";" + s + ";" + s + ";";
                r.sumDelOvelse1 = r.sumDelOvelse2 = 3 * s;
                r.totsum = 6 * s;
                // saveRangSeries derives the range sums from the semicolon-separated part sums and
                // the exercise definition before the status moves to complete.
                conv.saveRangSeries(r, db.getOvelseDefById(ovBane));
                r.statinit = false; r.statincomplete = false; r.statcomplete = true;
                db.updateResultat(r);
                // Keeps the result id belonging to the shooter stored in kariId, for tests that
                // look at a single entry.
                if (p.Id == kariId) kariResId = id;
            }
        }
    }
}
