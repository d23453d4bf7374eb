/*
 * Starts the database service in this process with a proxy registered against it, then seeds three
 * events through that proxy for the view and calculation tests. The order is required: error
 * events are hooked first, and the encrypted password is saved before the server starts and passed
 * to Register. Only after registration can seed insert data. seed creates each event through
 * addStevne, with its prize settings, and each result through add, which writes the part sums and
 * marks the entry complete. If registration or seeding fails, the fixture stops the server itself
 * before rethrowing.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.ServiceModel;
using SyneTro;
using WelveVio;
using Xunit;

namespace ViewTests
{
    /// <summary>
    /// Collection "srv" shares one Srv among its test classes, so all their tests see the same
    /// seeded ids.
    /// </summary>
    [CollectionDefinition("srv")]
    public class SrvCollection : ICollectionFixture<Srv> { }

    /// <summary>
    /// The database service in-process on a fresh database (TalriTro.ServerManager.startServer, as
    /// 002 starts it) and a registered proxy, with the data 002's forms enter: two clubs, six
    /// shooters, a 25 m exercise (2 x 3 series of 5 shots) and an air exercise; "Vårstevnet" 2026
    /// with open classes A and B, KM teams and a shoot-off, "Høststevnet" 2026 and one 2025 stevne,
    /// each with prize type A (premieandel 30) on the 25 m main exercise.
    /// </summary>
    public class Srv : IDisposable
    {
        public TalriTro.WcfHostLib host;
        public SfpDbWcfProxy.SfpDbWcfProxy db;
        /// <summary>
        /// Ids created by seed for tests to query; kariResId is the 25 m entry at standplass 1 of
        /// the first event, which also gets shot symbols and coordinates.
        /// </summary>
        public int stevne1, stevne2, stevne3, startLag1, startLag2, ovBane, ovLuft, kariResId;
        /// <summary>
        /// Shooter ids keyed by first name and club ids keyed by short club name, used by add and
        /// addStevne and open to tests.
        /// </summary>
        public Dictionary<string, int> delt = new Dictionary<string, int>();
        public Dictionary<string, int> klubb = new Dictionary<string, int>();
        int hoBane, hoLuft, klasseA, klasseB, mkl, mklNone, krets;
        NorveRo.ResultConv conv = new NorveRo.ResultConv();

        public Srv()
        {
            // Every error event of the view and calculation classes is routed to the console, so
            // failures inside them show in the test output.
            WelveVio.message log = Console.WriteLine;
            SfpView.CreateHtml.sendError += log; SfpView.SfpView.sendError += log; SfpView.CreatePdf.sendError += log; SfpView.GUI.SfpWebPresentation.sendError += log;
            NorveRo.CalcResult.sendError += log; NorveRo.CalcCmn.sendError += log; NorveRo.CalcPremie.sendError += log; NorveRo.TargetImage.sendError += log;
            File.Delete(Globals.FileDatabasePath);
            TelleBex.TelleBexHandle h = new TelleBex.TelleBexHandle();
            TelleBex.Config cfg = h.getConfig();
            // The same encrypted value saved here is the one passed to Register below.
            cfg.SrvClientCom.Password = Util.StringCipher.Encrypt("pw", Globals.WcfCipherKey);
            h.saveConfig(cfg);
            int port;
            // Server port 18200, with 5 and 0 as its backup file count and interval; the port
            // actually used comes back in port.
            if (!TalriTro.ServerManager.startServer(ref host, 18200, 5, 0, out port)) throw new Exception("server");
            // The proxy is built directly instead of through registerClient: an InstanceContext
            // with a callback handler, a binding on client port 18201 and an endpoint on the
            // server's port.
            db = new SfpDbWcfProxy.SfpDbWcfProxy(new InstanceContext(new SfpDbWcfProxy.SfpDbWcfCbHandle()),
                WcfClientConfiguration.getBinding("127.0.0.1", "18201", Globals.WcfClientUrl), WcfClientConfiguration.getEndpointAddress("127.0.0.1", port.ToString()));
            try
            {
                if (!db.Register(clientType.sfp, cfg.SrvClientCom.Password)) throw new Exception("register");
                seed();
            }
            catch
            {
                // xUnit never disposes a fixture whose constructor threw, so the server is stopped
                // here to free its port before the exception is rethrown.
                Dispose();
                throw;
            }
        }

        public void Dispose()
        {
            host.stop();
            db.Abort();
        }

        void seed()
        {
            // Six shooters, three per club; the third word of each entry picks the club key.
            krets = db.getKrets().First().Id;
            klubb["Testby"] = db.insertKlubb(new Klubb { navn = "Testby Skytterlag", kortnavn = "TSL", KretsId = krets, kontonr = "1234.56.78903", epost = "post@testby.example", telefon = "11223344" });
            klubb["Nordby"] = db.insertKlubb(new Klubb { navn = "Nordby Pistolklubb", kortnavn = "NPK", KretsId = krets, epost = "post@nordby.example" });
            foreach (var d in new[] { "Kari Nordmann Testby", "Ola Hansen Testby", "Lise Dahl Testby", "Per Berg Nordby", "Anne Moe Nordby", "Nils Lie Nordby" })
            {
                string[] p = d.Split(' ');
                delt[p[0]] = db.insertDeltaker(new Deltaker { fnavn = p[0], enavn = p[1], foedselsaar = "01.02.1990", KlubbId = klubb[p[2]] });
            }
            // Main exercises are found by ranking type: range for the 25 m exercise, air for the
            // air exercise.
            hoBane = db.getHovedOvelse().First(p => p.RangeringId == Globals.RangeringBaneId).Id;
            hoLuft = db.getHovedOvelse().First(p => p.RangeringId == Globals.RangeringLuftId).Id;
            // Each 25 m entry has six series sums, the first three for part one and the rest for
            // part two. The air exercise has a single part of two series, so its second part sum
            // stays empty and 0.
            ovBane = db.insertOvelseDef(new OvelseDef { navn = "25m Test", kortNavn = "25T", HovedOvelseId = hoBane, delovelsenavn1 = "Presisjon", serierpdelovelse1 = 3,
                delovelsenavn2 = "Duell", serierpdelovelse2 = 3, skuddpserie = 5, seriePerRang = 1, klassea = 285, klasseb = 260, klasseforing = true, mlTarget = "ISSF25PR" });
            ovLuft = db.insertOvelseDef(new OvelseDef { navn = "Luft Test", kortNavn = "LT", HovedOvelseId = hoLuft, delovelsenavn1 = "Luft", serierpdelovelse1 = 2, skuddpserie = 5, seriePerRang = 1 });
            klasseA = db.getKlasse().First(p => p.navn == "A").Id;
            klasseB = db.getKlasse().First(p => p.navn == "B").Id;
            // mkl is the first championship class that is not the none class; add gives it to
            // entries that are in a team.
            mkl = db.getMklasse().First(p => p.navn != Globals.KlasseNone).Id;
            mklNone = db.getMklasse().First(p => p.navn == Globals.KlasseNone).Id;

            int arr1 = db.insertArrangement(new Arrangement("Vårstevnet"));
            // The first event is a championship (KM) with two start relays, one per main exercise,
            // and two teams in class mkl on the 25 m exercise.
            stevne1 = addStevne("Vårstevnet", new DateTime(2026, 5, 2, 10, 0, 0), arr1, true, 4711);
            startLag1 = db.insertStartLag(new StartLag { nr = 1, dato = new DateTime(2026, 5, 2, 10, 0, 0), ArrangementId = arr1, HovedOvelseId = hoBane, stplassleder = string.Empty });
            startLag2 = db.insertStartLag(new StartLag { nr = 2, dato = new DateTime(2026, 5, 2, 11, 0, 0), ArrangementId = arr1, HovedOvelseId = hoLuft, stplassleder = string.Empty });
            int lagT = db.insertLag(new Lag { navn = "Testby 1", mestKm = true, OvelseDefId = ovBane, StevneId = stevne1, MklasseId = mkl });
            int lagN = db.insertLag(new Lag { navn = "Nordby 1", mestKm = true, OvelseDefId = ovBane, StevneId = stevne1, MklasseId = mkl });
            // The 25 m totals are 290, 285, 285 and 270 in class A and 260 and 250 in class B.
            // Team Testby 1 sums 290 + 285 + 270 = 845, and team Nordby 1 sums 285 + 260 + 250 =
            // 795.
            kariResId = add(stevne1, startLag1, ovBane, "Kari", klasseA, lagT, 1, 50, 49, 48, 48, 48, 47);
            add(stevne1, startLag1, ovBane, "Ola", klasseA, lagT, 2, 48, 48, 47, 48, 47, 47);
            add(stevne1, startLag1, ovBane, "Per", klasseA, lagN, 3, 48, 48, 47, 48, 47, 47);
            add(stevne1, startLag1, ovBane, "Lise", klasseA, lagT, 4, 45, 45, 45, 45, 45, 45);
            add(stevne1, startLag1, ovBane, "Anne", klasseB, lagN, 5, 44, 44, 43, 43, 43, 43);
            add(stevne1, startLag1, ovBane, "Nils", klasseB, lagN, 6, 42, 42, 42, 42, 41, 41);
            // Air entries take no team (-1), so they get the none class in MklasseId1.
            add(stevne1, startLag2, ovLuft, "Kari", klasseA, -1, 1, 48, 47);
            add(stevne1, startLag2, ovLuft, "Ola", klasseA, -1, 2, 47, 48);
            add(stevne1, startLag2, ovLuft, "Lise", klasseA, -1, 3, 45, 45);

            // The first entry is read back after add and given shot symbols, targets for all six
            // parts and coordinates for the first two series of part one; the remaining parts are
            // set to empty strings.
            Resultat kari = db.getResultatById(kariResId);
            kari.serierDelOvelse1 = "OXXXX;XXXX9;XXX99;";
            kari.serierDelOvelse2 = "XXX99;XXX99;XX999;";
            kari.mlIsMl = true;
            kari.mlCal = ".22";
            kari.mlTarget = "ISSF25PR;ISSF25PR;ISSF25PR;ISSF25PR;ISSF25PR;ISSF25PR";
            kari.mlXyDelOvelse1 = "0#0%5#5%-5#5%5#-5%-5#-5%;10#0%0#10%-10#0%0#-10%60#60%;";
            kari.mlXyDelOvelse2 = kari.mlXyDelOvelse3 = kari.mlXyDelOvelse4 = kari.mlXyDelOvelse5 = kari.mlXyDelOvelse6 = string.Empty;
            kari.serierDelOvelse3 = kari.serierDelOvelse4 = kari.serierDelOvelse5 = kari.serierDelOvelse6 = string.Empty;
            db.updateResultat(kari);

            int arr2 = db.insertArrangement(new Arrangement("Høststevnet"));
            // The second and third events have no start relay (-1) and no teams; the third lies a
            // year before the other two.
            stevne2 = addStevne("Høststevnet", new DateTime(2026, 9, 12, 10, 0, 0), arr2, false, 4712);
            add(stevne2, -1, ovBane, "Kari", klasseA, -1, 1, 47, 47, 47, 47, 46, 46);
            add(stevne2, -1, ovBane, "Ola", klasseA, -1, 2, 47, 47, 47, 47, 47, 47);

            int arr3 = db.insertArrangement(new Arrangement("Fjorårets stevne"));
            stevne3 = addStevne("Fjorårets stevne", new DateTime(2025, 6, 1, 10, 0, 0), arr3, false, 4600);
            add(stevne3, -1, ovBane, "Kari", klasseA, -1, 1, 50, 50, 50, 50, 50, 49);
        }

        /// <summary>
        /// Inserts the event at the first venue with the active live profile and the Testby club as
        /// organiser. It then gives the event prize type A on the 25 m main exercise, with
        /// premiestart 100 and premieandel 30.
        /// </summary>
        int addStevne(string navn, DateTime dato, int arrId, bool km, int nifId)
        {
            int id = db.insertStevne(new Stevne { navn = navn, sted = "Testby", dato = dato, mestKm = km, nifId = nifId, stevneledere = "Ola Leder",
                BaneLokId = db.getBaneLok().First().Id, KlubbId = klubb["Testby"], ArrangementId = arrId, LiveProfilId = db.getLiveProfil().First(p => p.active).Id });
            db.insertPremieringStevne(new PremieringStevne { StevneId = id, HovedOvelseId = hoBane, premietype = "A", premiestart = 100, premieandel = 30, premiebestem = 0 });
            return id;
        }

        /// <summary>An entry with its series sums, completed as 002's result entry completes it.</summary>
        int add(int stevneId, int startLagId, int ovId, string fnavn, int klasseId, int lagId, int standplass, params int[] series)
        {
            // The entry is inserted as started, then read back and completed, with the part sums
            // split at serierpdelovelse1. For example, 50, 49, 48, 48, 48, 47 gives "50;49;48;"
            // (147) and "48;48;47;" (143), 290 in total.
            Deltaker d = db.getDeltakerById(delt[fnavn]);
            int id = db.insertResultatReturnId(new Resultat { StevneId = stevneId, DeltakerId = d.Id, OvelseDefId = ovId, standplass = standplass, startLagId = startLagId,
                KlasseId = klasseId, MklasseId1 = lagId > 0 ? mkl : mklNone, MklasseId2 = mklNone, KlubbId = d.KlubbId, lagId1 = lagId, lagId2 = -1, statinit = true });
            Resultat r = db.getResultatById(id);
            OvelseDef ov = db.getOvelseDefById(ovId);
            r.delsumDelOvelse1 = string.Join("", series.Take(ov.serierpdelovelse1).Select(p => p + ";"));
            r.delsumDelOvelse2 = string.Join("", series.Skip(ov.serierpdelovelse1).Select(p => p + ";"));
            r.sumDelOvelse1 = series.Take(ov.serierpdelovelse1).Sum();
            r.sumDelOvelse2 = series.Skip(ov.serierpdelovelse1).Sum();
            r.totsum = series.Sum();
            // Entries of the shooter keyed first in the seed list get one inner hit in their
            // total; all other entries get 0.
            r.totinnertreff = fnavn == "Kari" ? 1 : 0;
            // Range sums are derived from the part sums before the status switches to complete and
            // the update is sent.
            conv.saveRangSeries(r, ov);
            r.statinit = false; r.statincomplete = false; r.statcomplete = true;
            db.updateResultat(r);
            return id;
        }
    }
}
