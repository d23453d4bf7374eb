using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.ServiceModel;
using System.Threading;
using System.Windows.Forms;
using SyneTro;
using WelveVio;
using Xunit;

namespace ClientTests
{
    /// <summary>
    /// Tests in the xUnit collection "env" share one Env instance: its constructor runs before the
    /// first of them and Dispose after the last.
    /// </summary>
    [CollectionDefinition("env")]
    public class EnvCollection : ICollectionFixture<Env> { }

    /// <summary>
    /// The main program's side in-process: the database service on a fresh database (as 002
    /// starts it) with one arrangement (event code E25, a 25 m exercise of 2 series of 5 shots),
    /// relay 1 (Kari, Ola, Per on points 1-3) and relay 2 (Kari, Ola), a proxy registered as the
    /// main program, and the web-service stand-in. The client windows are made when needed, as a
    /// user starts a program, with its config file in this folder.
    /// </summary>
    public class Env : IDisposable
    {
        /// <summary>
        /// Plain password that both client configs and the server config are encrypted from;
        /// calling MlConfig with another value gives the client a password the server will not
        /// match.
        /// </summary>
        public const string Password = "skytter";
        /// <summary>
        /// Filled by startServer's out parameter and written into each client config as the server
        /// port.
        /// </summary>
        public int port;
        public TalriTro.WcfHostLib host;
        public SfpDbWcfProxy.SfpDbWcfProxy db;
        public ServiceStandIn.Server services;
        /// <summary>
        /// Ids set by seed; startLag1 and startLag2 are the two relays.
        /// </summary>
        public int arrId, startLag1, startLag2;
        /// <summary>
        /// Maps a participant's first name to the result id on relay 1 (res1) or relay 2 (res2);
        /// res2 holds only the first two names.
        /// </summary>
        public Dictionary<string, int> res1 = new Dictionary<string, int>(), res2 = new Dictionary<string, int>();
        public readonly string mlDir = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "mldata");
        public readonly string siusBase = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "sius");
        public readonly string siusData = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "sius", "data");
        public readonly string store = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "received");
        /// <summary>
        /// After either property getter runs, at most one of these two windows is open.
        /// </summary>
        TalsaZo.Form1 ml;
        WelleRel.Form1 sius;

        public Env()
        {
            Environment.SetEnvironmentVariable("SFP_API_ENV", "Development");
            Environment.SetEnvironmentVariable("SFP_DEV_HOST", "127.0.0.1");
            Environment.SetEnvironmentVariable("SFP_DEV_PORT_OFFSET", "9500");
            // Deleting siusBase also removes siusData inside it, so both are recreated below.
            foreach (string d in new[] { mlDir, siusBase, store })
            {
                if (Directory.Exists(d)) Directory.Delete(d, true);
            }
            Directory.CreateDirectory(mlDir);
            Directory.CreateDirectory(siusData);
            // The ini has a [Data] section whose DataPath is the absolute siusData path, lines
            // ending in CRLF.
            File.WriteAllText(Path.Combine(siusBase, "siusdata.ini"), "[Data]\r\nDataPath = " + siusData + "\r\n");
            // Removing the database file makes the server start on a fresh database; the two
            // client configs are written again by Ml or Sius.
            File.Delete(Globals.FileDatabasePath);
            File.Delete(Globals.FileMlConfigPath);
            File.Delete(Globals.FileSiusConfigPath);
            // Started before any window exists so the first message box is already caught; a
            // repeated call does nothing.
            Ui.Start();

            TelleBex.TelleBexHandle h = new TelleBex.TelleBexHandle();
            TelleBex.Config cfg = h.getConfig();
            // The encrypted string saved here is the same one Register sends below.
            cfg.SrvClientCom.Password = Util.StringCipher.Encrypt(Password, Globals.WcfCipherKey);
            cfg.Live.PelnetiaId = "klubb1";
            cfg.Live.Password = Util.StringCipher.Encrypt("klubbpw", Globals.WcfCipherKey);
            h.saveConfig(cfg);
            // Throws when the server does not start; the port it reports goes into port.
            if (!TalriTro.ServerManager.startServer(ref host, 18400, 5, 0, out port)) throw new Exception("server");
            // The proxy's binding takes 18401 on the local host, and its endpoint the port the
            // server reported; the callback handle receives the server's pushes.
            db = new SfpDbWcfProxy.SfpDbWcfProxy(new InstanceContext(new SfpDbWcfProxy.SfpDbWcfCbHandle()),
                WcfClientConfiguration.getBinding("127.0.0.1", "18401", Globals.WcfClientUrl), WcfClientConfiguration.getEndpointAddress("127.0.0.1", port.ToString()));
            if (!db.Register(clientType.sfp, cfg.SrvClientCom.Password)) throw new Exception("register");
            seed();

            services = new ServiceStandIn.Server("127.0.0.1", 9500, store, null);
            services.Start();
        }

        /// <summary>
        /// Adds a club, a 25 m exercise (2 series × 5 shots = 10 shots an entry), the arrangement,
        /// its competition, two relays and three participants: all three on relay 1, the first two
        /// also on relay 2.
        /// </summary>
        void seed()
        {
            int klubb = db.insertKlubb(new Klubb { navn = "Testby Skytterlag", kortnavn = "TSL", KretsId = db.getKrets().First().Id });
            // The first main exercise whose ranking id is the range ranking.
            int hoBane = db.getHovedOvelse().First(p => p.RangeringId == Globals.RangeringBaneId).Id;
            int ov = db.insertOvelseDef(new OvelseDef { navn = "25m Test", kortNavn = "25T", HovedOvelseId = hoBane, delovelsenavn1 = "Presisjon", serierpdelovelse1 = 2,
                skuddpserie = 5, seriePerRang = 1, mlTarget = "ISSF25PR", mlCat = "P25" });
            int klasse = db.getKlasse().First(p => p.navn == "A").Id;
            int mkl = db.getMklasse().First(p => p.navn == Globals.KlasseNone).Id;
            arrId = db.insertArrangement(new Arrangement("Vårstevnet") { mlOvelseId = "E25" });
            int stevne = db.insertStevne(new Stevne { navn = "Vårstevnet", sted = "Testby", dato = new DateTime(2026, 5, 2, 10, 0, 0), stevneledere = "Ola Leder",
                BaneLokId = db.getBaneLok().First().Id, KlubbId = klubb, ArrangementId = arrId, LiveProfilId = db.getLiveProfil().First(p => p.active).Id });
            startLag1 = db.insertStartLag(new StartLag { nr = 1, dato = new DateTime(2026, 5, 2, 10, 0, 0), ArrangementId = arrId, HovedOvelseId = hoBane, stplassleder = string.Empty });
            startLag2 = db.insertStartLag(new StartLag { nr = 2, dato = new DateTime(2026, 5, 2, 11, 30, 0), ArrangementId = arrId, HovedOvelseId = hoBane, stplassleder = string.Empty });
            string[] names = { "Kari Nordmann", "Ola Hansen", "Per Berg" };
            for (int i = 0; i < names.Length; i++)
            {
                // The first word becomes the first name and key in res1/res2, the second the
                // surname.
                string[] n = names[i].Split(' ');
                int d = db.insertDeltaker(new Deltaker { fnavn = n[0], enavn = n[1], foedselsaar = "01.02.1990", KlubbId = klubb });
                // Captures this iteration's participant id d; each call inserts one result on
                // relay sl at point plass and returns its id.
                Func<int, int, int> add = (sl, plass) => db.insertResultatReturnId(new Resultat { StevneId = stevne, DeltakerId = d, OvelseDefId = ov, standplass = plass,
                    startLagId = sl, KlasseId = klasse, MklasseId1 = mkl, MklasseId2 = mkl, KlubbId = klubb, lagId1 = -1, lagId2 = -1, statinit = true });
                res1[n[0]] = add(startLag1, i + 1);
                // With i = 0 and 1 only, relay 2 gets the first two names at points 1 and 2.
                if (i < 2) res2[n[0]] = add(startLag2, i + 1);
            }
        }

        /// <summary>The Megalink client's config as its Config window saves it.</summary>
        public SfpMlConfig.Config MlConfig(string password)
        {
            // Reads the saved config, sets the server address, port, encrypted password and the
            // Megalink file folder, saves it and returns it.
            SfpMlConfig.SfpMlConfigHandle h = new SfpMlConfig.SfpMlConfigHandle();
            SfpMlConfig.Config c = h.getConfig();
            c.SrvClientCom.ServerIp = "127.0.0.1";
            c.SrvClientCom.ServerPort = port;
            c.SrvClientCom.ClientIp = "127.0.0.1";
            c.SrvClientCom.Password = Util.StringCipher.Encrypt(password, Globals.WcfCipherKey);
            c.Application.MlFilePath = mlDir;
            h.saveConfig(c);
            return c;
        }

        /// <summary>
        /// Made on first use: closes the other client's window first, saves this client's config
        /// with Password before building the form, stops its ping and shows it.
        /// </summary>
        public TalsaZo.Form1 Ml
        {
            get
            {
                if (ml == null)
                {
                    close(sius);
                    sius = null;
                    MlConfig(Password);
                    ml = new TalsaZo.Form1();
                    Ui.Quiet(ml);
                    ml.Show();
                }
                return ml;
            }
        }

        /// <summary>
        /// Like Ml, but saves the other client's config with siusBase as its shared path, where
        /// siusdata.ini lies.
        /// </summary>
        public WelleRel.Form1 Sius
        {
            get
            {
                if (sius == null)
                {
                    close(ml);
                    ml = null;
                    DravoNex.DravoNexHandle h = new DravoNex.DravoNexHandle();
                    DravoNex.Config c = h.getConfig();
                    c.SrvClientCom.ServerIp = "127.0.0.1";
                    c.SrvClientCom.ServerPort = port;
                    c.SrvClientCom.ClientIp = "127.0.0.1";
                    c.SrvClientCom.Password = Util.StringCipher.Encrypt(Password, Globals.WcfCipherKey);
                    c.Application.SharedPath = siusBase;
                    h.saveConfig(c);
                    sius = new WelleRel.Form1();
                    Ui.Quiet(sius);
                    sius.Show();
                }
                return sius;
            }
        }

        /// <summary>
        /// Each program runs on its own machine; here they share the process and so the static
        /// callback events: one window at a time, so a push reaches one program once.
        /// </summary>
        static void close(Form f)
        {
            // Detach comes before Close so the server's callbacks stop reaching the closed form's
            // handlers.
            if (f == null) return;
            Ui.Detach(f);
            f.Close();
        }

        public void Dispose()
        {
            try { ml?.Close(); sius?.Close(); db.Close(); } catch { db.Abort(); }
            host.stop();
            services.Dispose();
        }
    }

    /// <summary>
    /// Answers the windows the programs open while a test drives them: every message box is
    /// noted and answered (Yes where offered, else its first button), and other dialogs go to the
    /// handler a test sets.
    /// </summary>
    public static class Ui
    {
        /// <summary>
        /// Each entry is "caption: text"; guarded by lock because the watcher thread adds while
        /// tests read.
        /// </summary>
        public static readonly List<string> Messages = new List<string>();
        /// <summary>
        /// Returns true when it has handled the form, which then counts as seen; false leaves it to
        /// be offered again on the next poll.
        /// </summary>
        public static Func<Form, bool> Dialog;
        /// <summary>
        /// Forms already answered, so one still closing is not clicked twice; only the watcher
        /// thread uses it.
        /// </summary>
        static readonly HashSet<Form> seen = new HashSet<Form>();
        static Thread watcher;
        /// <summary>
        /// The nonpublic nested form type MessageBox shows; its private fields msgbox_text and
        /// buttons are read by reflection.
        /// </summary>
        static readonly Type msgBox = typeof(MessageBox).GetNestedType("MessageBoxForm", BindingFlags.NonPublic);

        public static void Start()
        {
            // One watcher for the process; a second call returns at once.
            if (watcher != null) return;
            watcher = new Thread(() =>
            {
                while (true)
                {
                    Thread.Sleep(100);
                    try
                    {
                        // Polls every 100 ms over a copy of the open forms; the copy itself can
                        // still throw if the collection changes while it is taken.
                        foreach (Form f in Application.OpenForms.Cast<Form>().ToList())
                        {
                            // Forms not yet shown are skipped and looked at again next poll.
                            if (seen.Contains(f) || !f.IsHandleCreated || !f.Visible) continue;
                            if (f.GetType() == msgBox)
                            {
                                seen.Add(f);
                                lock (Messages) Messages.Add(f.Text + ": " + (string)msgBox.GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(f));
                                Button[] b = (Button[])msgBox.GetField("buttons", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(f);
                                // Yes when offered, otherwise the first non-null button: a Yes/No
                                // box gets Yes, an OK box gets OK.
                                Button yes = b.FirstOrDefault(p => p != null && p.DialogResult == DialogResult.Yes) ?? b.First(p => p != null);
                                // The click runs on the form's UI thread, not on the watcher.
                                f.BeginInvoke(new Action(() => yes.PerformClick()));
                            }
                            else if (Dialog != null && f.Modal && Dialog(f))
                            {
                                seen.Add(f);
                            }
                        }
                    }
                    catch (InvalidOperationException)
                    {
                        // The list changed while read; look again.
                    }
                }
            });
            // A background thread does not keep the test process alive after the last test.
            watcher.IsBackground = true;
            watcher.Start();
        }

        /// <summary>The messages shown while the action ran.</summary>
        public static List<string> During(Action action)
        {
            // Notes the count before the action, runs it, pumps messages once so queued clicks
            // run, and returns only what was added: with 3 entries before and 2 added, Skip(3)
            // gives those 2.
            int from;
            lock (Messages) from = Messages.Count;
            action();
            Application.DoEvents();
            lock (Messages) return Messages.Skip(from).ToList();
        }

        public static T Get<T>(object form, string field)
        {
            // Reads a private instance field by name; a wrong name makes GetField return null and
            // the call throw.
            return (T)form.GetType().GetField(field, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(form);
        }

        /// <summary>Replaces the handlers of a static event (the programs' restart).</summary>
        public static void SetStaticEvent(Type t, string name, Delegate d)
        {
            // Writes the event's backing field, so d replaces every handler at once and null
            // removes them all.
            t.GetField(name, BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, d);
        }

        /// <summary>
        /// Stops a window's 15 s ping: Mono's duplex channel pairs replies with requests in the
        /// order they were sent, so a ping crossing a test's call could swap their replies.
        /// </summary>
        public static void Quiet(object form)
        {
            // Change(-1, -1) disables the timer, so it fires no more.
            Get<System.Threading.Timer>(form, "pingTimer").Change(-1, -1);
        }

        /// <summary>Takes a closed program window's handlers off the server callbacks.</summary>
        public static void Detach(object form)
        {
            // For every static delegate field of the callback handle, keeps only the handlers
            // whose target is not the form; if none remain the field becomes null.
            foreach (FieldInfo f in typeof(SfpDbWcfProxy.SfpDbWcfCbHandle).GetFields(BindingFlags.NonPublic | BindingFlags.Static))
            {
                if (f.GetValue(null) is Delegate d)
                {
                    f.SetValue(null, d.GetInvocationList().Where(p => p.Target != form).Aggregate((Delegate)null, Delegate.Combine));
                }
            }
        }

        public static void Until(Func<bool> done)
        {
            // Up to 100 tries 100 ms apart, about 10 s, pumping messages in between; it returns
            // without error on time-out, so the caller must check the condition itself.
            for (int i = 0; i < 100 && !done(); i++)
            {
                Application.DoEvents();
                Thread.Sleep(100);
            }
        }
    }
}
