using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.ServiceModel;
using System.Threading;
using DocumentFormat.OpenXml.Packaging;
using DocumentFormat.OpenXml.Spreadsheet;
using SyneTro;
using WelveVio;

namespace ImportExportTests
{
    /// <summary>
    /// The database service in-process (TalriTro.ServerManager.startServer) on a fresh database and a
    /// registered proxy made as 002's ClientConfiguration.getClient makes it, with one arrangement:
    /// a competition, a start relay, a club and two entries.
    /// </summary>
    public class Srv : IDisposable
    {
        /// <summary>
        /// Shared by every Srv: each start takes two ports, e.g. 18320 for the server and 18321 for
        /// the callbacks, then 18322 and 18323.
        /// </summary>
        static int nextPort = 18320;
        public TalriTro.WcfHostLib host;
        public SfpDbWcfProxy.SfpDbWcfProxy db;
        public int arrId, stevneId, startLagId, klubbId, ovelseDefId, klasseId, mklasseNoneId;
        /// <summary>
        /// Result ids in insertion order, the order complete's sums follow.
        /// </summary>
        public List<int> resIds = new List<int>();

        /// <summary>The web-service stand-in's ports (development ports of WelveVio.Globals plus this) are 18300-18308.</summary>
        public const int PortOffset = 9050;

        /// <summary>
        /// Runs once, before the first Srv is made or a static member used.
        /// </summary>
        static Srv()
        {
            // The settings that point the development services of WelveVio.Globals at the stand-in.
            Environment.SetEnvironmentVariable("SFP_API_ENV", "Development");
            Environment.SetEnvironmentVariable("SFP_DEV_HOST", "127.0.0.1");
            Environment.SetEnvironmentVariable("SFP_DEV_PORT_OFFSET", PortOffset.ToString());
        }

        public Srv() { start(true); }

        /// <summary>
        /// The web-service stand-in with the given PELNETIA data and one unpaid account for the
        /// organising club, registered and signed in as 002's Preferanser does it.
        /// </summary>
        public ServiceStandIn.Server services(string json, string pelnetiaId, string password)
        {
            string dir = Path.Combine(Globals.AppPath, "received");
            if (Directory.Exists(dir)) Directory.Delete(dir, true);
            Directory.CreateDirectory(dir);
            File.WriteAllText(Path.Combine(dir, "data.json"), json);
            ServiceStandIn.Server server = new ServiceStandIn.Server("127.0.0.1", PortOffset, dir, Path.Combine(dir, "data.json"));
            server.Start();
            string msg;
            // Registers the account and gets a token, throwing with the service's message if
            // either step fails.
            if (!new GardaBex.Account.Client().RegisterAccount(pelnetiaId, password, "", "", "Testby Skytterlag", "post@testby.example", out msg)
                || !GardaBex.Connect.Client.GetToken(pelnetiaId, password, out msg)) throw new Exception(msg);
            // Saves the account's Live id, encrypted password and club name into the server
            // config.
            TelleBex.TelleBexHandle h = new TelleBex.TelleBexHandle();
            TelleBex.Config cfg = h.getConfig();
            cfg.Live.PelnetiaId = pelnetiaId;
            cfg.Live.Password = Util.StringCipher.Encrypt(password, Globals.WcfCipherKey);
            cfg.Live.Name = "Testby Skytterlag";
            h.saveConfig(cfg);
            return server;
        }

        public void start(bool fresh)
        {
            // fresh = false keeps the database file, so a restart after stop sees the earlier
            // data.
            if (fresh) File.Delete(Globals.FileDatabasePath);
            TelleBex.TelleBexHandle h = new TelleBex.TelleBexHandle();
            TelleBex.Config cfg = h.getConfig();
            cfg.SrvClientCom.Password = Util.StringCipher.Encrypt("pw", Globals.WcfCipherKey);
            h.saveConfig(cfg);
            int port;
            // Throws when the server does not start; nextPort++ hands out the current value, then
            // steps on.
            if (!TalriTro.ServerManager.startServer(ref host, nextPort++, 5, 0, out port)) throw new Exception("server");
            db = new SfpDbWcfProxy.SfpDbWcfProxy(new InstanceContext(new SfpDbWcfProxy.SfpDbWcfCbHandle()),
                WcfClientConfiguration.getBinding("127.0.0.1", (nextPort++).ToString(), Globals.WcfClientUrl),
                WcfClientConfiguration.getEndpointAddress("127.0.0.1", port.ToString()));
            if (!db.Register(clientType.sfp, cfg.SrvClientCom.Password)) throw new Exception("register");
        }

        public void stop()
        {
            // Stops the host first, then aborts the proxy rather than closing it.
            host.stop();
            db.Abort();
        }

        public void Dispose() { stop(); }

        /// <summary>The entries 002 makes in SfpConfig (competition), SfpKlubbSkytt and SfpPamelding.</summary>
        public void addArrangement()
        {
            // The first district that has an sa2Id.
            Krets krets = db.getKrets().First(p => !string.IsNullOrEmpty(p.sa2Id));
            klubbId = db.insertKlubb(new Klubb { navn = "Testby Skytterlag", kortnavn = "TSL", KretsId = krets.Id, pelnetiaId = "501", sa2Id = "sa2-klubb-501", nifId = 501 });
            arrId = db.insertArrangement(new Arrangement("Vårstevnet"));
            // The first exercise definition with a main exercise; the relay takes that main
            // exercise too.
            OvelseDef od = db.getOvelseDef().First(p => p.HovedOvelseId > 0);
            ovelseDefId = od.Id;
            // The first class that is not the none class and has prizes.
            klasseId = db.getKlasse().First(p => p.navn != Globals.KlasseNone && p.premiering).Id;
            mklasseNoneId = db.getMklasse().First(p => p.navn == Globals.KlasseNone).Id;
            stevneId = db.insertStevne(new Stevne { navn = "Vårstevnet", sted = "Testby", pelnetiaId = "900001", dato = new DateTime(2026, 5, 2, 10, 0, 0),
                BaneLokId = db.getBaneLok().First().Id, KlubbId = klubbId, ArrangementId = arrId, LiveProfilId = db.getLiveProfil().First(p => p.active).Id });
            startLagId = db.insertStartLag(new StartLag { nr = 1, dato = new DateTime(2026, 5, 2, 10, 0, 0), ArrangementId = arrId, HovedOvelseId = od.HovedOvelseId });
            string[][] navn = { new[] { "Kari", "Nordmann", "601" }, new[] { "Ola", "Hansen", "602" } };
            for (int i = 0; i < navn.Length; i++)
            {
                // Each participant gets its own Pelnetia id (601, 602) and an sa2Id built from it.
                int deltId = db.insertDeltaker(new Deltaker { fnavn = navn[i][0], enavn = navn[i][1], pelnetiaId = navn[i][2], sa2Id = "sa2-pers-" + navn[i][2], foedselsaar = "01.02.1990", KlubbId = klubbId });
                // Entries go to points 1 and 2 on the one relay, marked incomplete.
                resIds.Add(db.insertResultatReturnId(new Resultat { StevneId = stevneId, DeltakerId = deltId, OvelseDefId = ovelseDefId, standplass = i + 1, startLagId = startLagId,
                    KlasseId = klasseId, MklasseId1 = mklasseNoneId, MklasseId2 = mklasseNoneId, KlubbId = klubbId, lagId1 = -1, lagId2 = -1, statinit = true, statincomplete = true }));
            }
        }

        /// <summary>Marks the entries complete with a score, as result entry in 002 does.</summary>
        public void complete(params int[] totsum)
        {
            // Sums pair with resIds by index, so complete(47, 46) gives the first entry 47 and
            // inner hits 0, the second 46 and inner hits 1; fewer sums than entries throws.
            for (int i = 0; i < resIds.Count; i++)
            {
                Resultat r = db.getResultatById(resIds[i]);
                r.sumr1 = totsum[i]; r.totsum = totsum[i]; r.totinnertreff = i; r.statcomplete = true; r.statincomplete = false; r.statinit = false;
                db.updateResultat(r);
            }
        }

        /// <summary>The text of every cell of the first sheet, row by row, as a reader sees it.</summary>
        public static List<List<string>> readSheet(string file, int sheetNr = 0)
        {
            // Opened read-only and closed when the rows are built.
            using (SpreadsheetDocument doc = SpreadsheetDocument.Open(file, false))
            {
                WorkbookPart wb = doc.WorkbookPart;
                // sheetNr counts sheets in workbook order; 0 is the first.
                Sheet sheet = wb.Workbook.Descendants<Sheet>().ElementAt(sheetNr);
                // Each row becomes the list of its cells' inner texts in document order.
                return ((WorksheetPart)wb.GetPartById(sheet.Id)).Worksheet.Descendants<Row>()
                    .Select(r => r.Elements<Cell>().Select(c => c.InnerText).ToList()).ToList();
            }
        }
    }
}
