/*
 * Runs the background import and export workers against a local service server that srv.services
 * builds from a JSON document, then checks what they stored in the database or sent. The
 * constructor takes an exercise, two classes and a district from the seeded data and writes their
 * ids into JSON holding organizations, persons, one competition with one heat and two
 * participations. Each worker reports through a static sendStatus event; the handlers record the
 * outcome and set done, so every test starts a worker and waits on done with a timeout before
 * asserting. Tests that expect success call pay first to give the account a subscription and a
 * token.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading;
using AlleRex.SA2;
using GardaBex.Account.Entities;
using SyneTro;
using WelveVio;
using Xunit;

namespace ImportExportTests
{
    /// <summary>The PELNETIA workers against the stand-in, started as SfpConfig and SfpMain start them.</summary>
    public class PelnetiaTests : IDisposable
    {
        /// <summary>
        /// Fixed ids used both in the JSON and in the assertions, so the ids the workers store or
        /// send can be compared directly.
        /// </summary>
        const string Comp = "a3c8e0d4-5b6f-4e7a-8b9c-000000004711", Heat = "b1e2c3d4-0000-4000-8000-000000000001",
            Club = "6f1c0b52-1d0e-4a8e-9a51-000000000003", Kari = "0b7e5a1e-0000-4c1d-8d2e-000000000101", Per = "0b7e5a1e-0000-4c1d-8d2e-000000000102";
        Srv srv = new Srv();
        /// <summary>
        /// Returned by srv.services and disposed in Dispose before srv.
        /// </summary>
        ServiceStandIn.Server standIn;
        List<string> errors = new List<string>();
        OvelseDef ovelse;
        Klasse klasse, nyKlasse;
        Krets krets;
        bool status;
        string responseInfo, resultInfo;
        /// <summary>
        /// Set by the status handlers when a worker finishes; AutoResetEvent resets after a
        /// successful WaitOne, so each wait matches one completion.
        /// </summary>
        AutoResetEvent done = new AutoResetEvent(false);

        public PelnetiaTests()
        {
            PelnetiaSA2.sendError += errors.Add;
            PelnetiaCompImportBgw.sendError += errors.Add;
            PelnetiaCompExportBgw.sendError += errors.Add;
            PelnetiaInfoImportBgw.sendError += errors.Add;
            PelnetiaCompImportBgw.sendStatus += statusId;
            PelnetiaCompExportBgw.sendStatus += statusInfo;
            PelnetiaInfoImportBgw.sendStatus += statusInfo;
            srv.addArrangement();
            ovelse = srv.db.getOvelseDef().First(p => p.navn == "Grovpistol");
            klasse = srv.db.getKlasse().First(p => !string.IsNullOrEmpty(p.sa2Id));
            krets = srv.db.getKrets().First(p => !string.IsNullOrEmpty(p.sa2Id));
            // klasse is the first class with an sa2Id and nyKlasse the last; the info test expects
            // nyKlasse to be the one kept when the person is classified in both.
            nyKlasse = srv.db.getKlasse().Last(p => !string.IsNullOrEmpty(p.sa2Id));
            // Builds one classification of the third person for the chosen exercise and the given
            // class in the current year.
            Func<Klasse, string> classification = k => "{ \"personId\": \"0b7e5a1e-0000-4c1d-8d2e-000000000601\", \"disciplineId\": \"" + ovelse.sa2Id + "\", \"classId\": \"" + k.sa2Id + "\", \"periodYear\": " + DateTime.Now.Year + " }";
            string person = "{{ \"id\": \"{0}\", \"rubicPersonId\": \"{1}\", \"firstName\": \"{2}\", \"lastName\": \"{3}\", \"birthDate\": \"1990-04-02T00:00:00\", \"gender\": \"K\", \"email\": \"{1}@example.no\", \"mobile\": \"99999999\", \"organizationId\": \"" + Club + "\", \"disciplineClassifications\": [] }}";
            // Each participation puts a person in heat Heat with the chosen exercise and class and
            // an empty targetId; the competition test later expects distinct targets from 1 to 15.
            string entry = "{{ \"id\": \"p-{1}\", \"competitionId\": \"" + Comp + "\", \"competitionEventId\": \"e-1\", \"personId\": \"{0}\", \"rubicPersonId\": \"{1}\", \"firstName\": \"{2}\", \"lastName\": \"{3}\", \"birthDate\": \"1990-04-02T00:00:00\", \"gender\": \"K\", \"heatId\": \"" + Heat + "\", \"targetId\": \"\", \"organizationId\": \"" + Club + "\", \"disciplineId\": \"" + ovelse.sa2Id + "\", \"classId\": \"" + klasse.sa2Id + "\" }}";
            // The district entry reuses krets.sa2Id so the info import renames that district, the
            // club with rubicOrganizationId 501 carries the address the info test expects, and the
            // third person gets both classifications by replacing its empty array.
            string json = "{ \"organizations\": ["
                + " { \"id\": \"" + krets.sa2Id + "\", \"rubicOrganizationId\": \"200\", \"organizationName\": \"Nordre krets\", \"organizationShortName\": \"NK\", \"organizationFederationType\": 2, \"address\": \"Kretsveien 2\", \"zipCode\": \"2400\", \"city\": \"Elverum\" },"
                + " { \"id\": \"" + Club + "\", \"rubicOrganizationId\": \"3001\", \"niF_OrganizationId\": 555, \"organizationName\": \"Elvedal skytterlag\", \"organizationShortName\": \"ESL\", \"federationOrganizationId\": \"" + krets.sa2Id + "\", \"organizationFederationType\": 3, \"address\": \"Skiveveien 1\", \"zipCode\": \"2450\", \"city\": \"Rena\" },"
                + " { \"id\": \"6f1c0b52-1d0e-4a8e-9a51-000000000501\", \"rubicOrganizationId\": \"501\", \"organizationName\": \"Testby skytterlag\", \"organizationShortName\": \"TSL\", \"federationOrganizationId\": \"" + krets.sa2Id + "\", \"organizationFederationType\": 3, \"address\": \"Standplassen 5\", \"zipCode\": \"1234\", \"city\": \"Testby\" } ],"
                + " \"persons\": [ " + string.Format(person, Kari, "9001", "Kari", "Berg") + ", " + string.Format(person, Per, "9002", "Per", "Dahl") + ", "
                + string.Format(person, "0b7e5a1e-0000-4c1d-8d2e-000000000601", "601", "Kari", "Nordmann-Lie").Replace("[]", "[" + classification(klasse) + ", " + classification(nyKlasse) + "]") + " ],"
                + " \"competitions\": [ { \"id\": \"" + Comp + "\", \"title\": \"Vårstevnet 2026\", \"competitionNumber\": 900001, \"startDate\": \"2026-05-02T09:00:00\", \"status\": 1, \"applicationType\": 2,"
                + " \"competitionTypeId\": \"58ad4a79-0684-4acd-9d3e-d8b8cf5fbe50\", \"staff\": [], \"events\": [], \"targets\": [],"
                + " \"heats\": [ { \"id\": \"" + Heat + "\", \"name\": \"Lag 1\", \"startTime\": \"2026-05-02T09:00:00\", \"capacity\": 10, \"competitionId\": \"" + Comp + "\", \"disciplines\": [ { \"heatId\": \"" + Heat + "\", \"disciplineId\": \"" + ovelse.sa2Id + "\" } ], \"targets\": [] } ] } ],"
                + " \"participations\": [ " + string.Format(entry, Kari, "9001", "Kari", "Berg") + ", " + string.Format(entry, Per, "9002", "Per", "Dahl") + " ] }";
            // 501 and pel2026 are the account and password every worker below is started with.
            standIn = srv.services(json, "501", "pel2026");
        }

        public void Dispose()
        {
            PelnetiaSA2.sendError -= errors.Add;
            PelnetiaCompImportBgw.sendError -= errors.Add;
            PelnetiaCompExportBgw.sendError -= errors.Add;
            PelnetiaInfoImportBgw.sendError -= errors.Add;
            PelnetiaCompImportBgw.sendStatus -= statusId;
            PelnetiaCompExportBgw.sendStatus -= statusInfo;
            PelnetiaInfoImportBgw.sendStatus -= statusInfo;
            standIn.Dispose();
            srv.Dispose();
        }

        /// <summary>
        /// Two handlers because the import worker reports an int and the export and info workers a
        /// string; each records the outcome before Set so the waiting test reads it.
        /// </summary>
        void statusId(bool result, string response, int stevneId) { status = result; responseInfo = response; done.Set(); }
        void statusInfo(bool result, string response, string info) { status = result; responseInfo = response; resultInfo = info; done.Set(); }

        /// <summary>
        /// Gives account 501 a one-year subscription, then asserts that a token can be fetched,
        /// with the returned message as the failure text.
        /// </summary>
        void pay()
        {
            string msg;
            standIn.SetSubscription("501", (int)ServiceLevel.PELNETIA, 0, 0, DateTime.Now.AddYears(1));
            Assert.True(GardaBex.Connect.Client.GetToken("501", "pel2026", out msg), msg);
        }

        /// <summary>
        /// Waits up to 60 seconds, so a worker that never reports fails the test instead of hanging
        /// it.
        /// </summary>
        void importEntries()
        {
            new PelnetiaCompImportBgw(ref srv.db).startBgw("501", "pel2026", srv.stevneId);
            Assert.True(done.WaitOne(60000));
            Assert.True(status, responseInfo + string.Join("\n", errors));
        }

        [Fact]
        public void CompetitionImportCreatesClubPersonsHeatAndTargets()
        {
            pay();
            importEntries();
            Klubb klubb = srv.db.getKlubbByPelnetiaId("3001");
            Assert.Equal(new object[] { "Elvedal skytterlag", Club, krets.Id }, new object[] { klubb.navn, klubb.sa2Id, klubb.KretsId });
            // Single proves the import created exactly one heat with the service's heat id.
            StartLag heat = srv.db.getStartLagByArrId(srv.arrId).Single(p => p.sa2Id == Heat);
            // Each participation is found through the person's rubicPersonId, then that person's
            // one result in the competition.
            List<Resultat> entries = new[] { "9001", "9002" }.Select(p => srv.db.getDeltakerByPelnetiaId(p))
                .Select(d => srv.db.getResultatByStevneId(srv.stevneId).Single(r => r.DeltakerId == d.Id)).ToList();
            Assert.All(entries, r => Assert.Equal(new object[] { heat.Id, ovelse.Id, klasse.Id, klubb.Id }, new object[] { r.startLagId, r.OvelseDefId, r.KlasseId, r.KlubbId }));
            Assert.All(entries, r => Assert.InRange(r.standplass, 1, 15));
            // Different targets show the two entries were not placed on the same target.
            Assert.NotEqual(entries[0].standplass, entries[1].standplass);
            Assert.Equal("Vårstevnet 2026", srv.db.getStevneById(srv.stevneId).mesterskapInfo);
        }

        [Fact]
        public void CompetitionImportIsRefusedWithoutSubscription()
        {
            // Without pay there is no subscription: the worker must report failure and store no
            // club.
            new PelnetiaCompImportBgw(ref srv.db).startBgw("501", "pel2026", srv.stevneId);
            Assert.True(done.WaitOne(60000));
            Assert.False(status);
            Assert.Null(srv.db.getKlubbByPelnetiaId("3001"));
        }

        [Fact]
        public void ResultExportSubmitsResultsAndPdf()
        {
            pay();
            importEntries();
            // The entries get 290 and 289 in that order; the service is expected to receive
            // positions 1 and 2.
            int score = 290;
            foreach (string id in new[] { "9001", "9002" })
            {
                Resultat r = srv.db.getResultatByStevneId(srv.stevneId).Single(p => p.DeltakerId == srv.db.getDeltakerByPelnetiaId(id).Id);
                // score-- yields the value before decrementing, so sumr1 and totsum hold the same
                // score for each entry.
                r.sumr1 = score; r.totsum = score--; r.statcomplete = true; r.statincomplete = false; r.statinit = false;
                srv.db.updateResultat(r);
            }
            new PelnetiaCompExportBgw(ref srv.db).startBgw("501", "pel2026", srv.stevneId, string.Empty);
            Assert.True(done.WaitOne(120000));
            Assert.True(status, responseInfo + string.Join("\n", errors));
            // The test reads what the server stored under received/pelnetia/<competition id> below
            // Globals.AppPath.
            string dir = Path.Combine(Globals.AppPath, "received", "pelnetia", Comp);
            var sent = Newtonsoft.Json.Linq.JArray.Parse(File.ReadAllText(Path.Combine(dir, "result.json")));
            Assert.Equal(new[] { Kari + " 1 290", Per + " 2 289" }, sent.Select(p => (string)p["personId"] + " " + (int)p["position"] + " " + (double)p["score"]));
            // Every PDF file begins with the four bytes %PDF.
            Assert.Equal("%PDF", System.Text.Encoding.ASCII.GetString(File.ReadAllBytes(Path.Combine(dir, "result.pdf")), 0, 4));
        }

        [Fact]
        public void InfoImportUpdatesDistrictsClubsAndPersons()
        {
            pay();
            new PelnetiaInfoImportBgw(ref srv.db).startBgw("501", "pel2026");
            Assert.True(done.WaitOne(60000));
            Assert.True(status, responseInfo + string.Join("\n", errors));
            Assert.Equal("Nordre krets", srv.db.getKretsById(krets.Id).navn);
            Klubb klubb = srv.db.getKlubbById(srv.klubbId);
            // The account's club takes the name and address given for rubicOrganizationId 501 in
            // the JSON.
            Assert.Equal(new[] { "Testby skytterlag", "Standplassen 5" }, new[] { klubb.navn, klubb.adresse });
            Deltaker kari = srv.db.getDeltakerByPelnetiaId("601");
            Assert.Equal(new[] { "Nordmann-Lie", "601@example.no" }, new[] { kari.enavn, kari.epost });
            // Two classifications this year for one discipline give one class registration, the later class.
            Assert.Equal(new[] { nyKlasse.Id }, srv.db.getKlasseReg().Where(p => p.DeltakerId == kari.Id && p.OvelseDefId == ovelse.Id).Select(p => p.KlasseId));
            // resultInfo holds the worker's report; a participant seeded by addArrangement but
            // absent from the JSON is expected to appear in it.
            Assert.Contains("Ola Hansen", resultInfo);
        }
    }
}
