/*
 * Exercises the account, token, live-results, Pelnetia and support clients, with each test first
 * signing in through the shared fixture with an account number, password and service level.
 * Signing in fills the static Session token that some asserts read. The account test shows that a
 * password change takes effect for token requests at once. The live test uploads a nested tree,
 * reads it back, lists it and deletes it. The Pelnetia test reads competitions, organisations and
 * persons and checks that submitted results land as files under the fixture's Store folder. Each
 * client call reports failure through its out message, which the asserts show as their user
 * message.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using GardaBex.Account.Entities;
using GardaBex.Connect.Entities;
using GardaBex.Live.Entities;
using GardaBex.Live.Entities.Result;
using GardaBex.Live.Entities.Update;
using GardaBex.Pelnetia.Entities.DataTransferObjects;
using CompetitionResultDTO = GardaBex.Pelnetia.Entities.DataTransferObjects.CompetitionResultDTO;
using GardaBex.Pelnetia.Entities.SA2;
using Xunit;

namespace ServicesTests
{
    /// <summary>
    /// xUnit runs the classes of the "Services" collection one after another and passes this
    /// constructor a fixture shared by them, so state left behind by one test can be seen by
    /// another; the tests therefore use different account numbers.
    /// </summary>
    [Collection("Services")]
    public class WebServiceTests
    {
        private readonly StandIn standIn;

        public WebServiceTests(StandIn standIn)
        {
            this.standIn = standIn;
        }

        [Fact]
        public void SignInRegisterAndKeepTheAccount()
        {
            string msg;
            GardaBex.Account.Client account = new GardaBex.Account.Client();
            // Before this test signs the account in, the password is refused a token, and the
            // message carries the authentication prefix.
            Assert.False(GardaBex.Connect.Client.GetToken("1001", "stevne24", out msg));
            Assert.StartsWith("Autentisering: ", msg);

            // Even at ServiceLevel.None the sign-in yields an unexpired Bearer token;
            // startlagSizeFelt stays 0 here, whereas LiveFelt gives 40 in the live test.
            standIn.SignIn("1001", "stevne24", ServiceLevel.None);
            Assert.Equal("Bearer", Session.token.token_type);
            Assert.False(Session.expired);
            Assert.Equal(0, Session.token.startlagSizeFelt);
            ServiceInfo info;
            Assert.True(account.GetAccountInfo("1001", "stevne24", out info, out msg), msg);
            Assert.Equal("Konto 1001", info.fullname);
            Assert.Equal((int)ServiceLevel.None, info.servicelevel);
            // No subscription shows as an expiry time already in the past.
            Assert.True(info.serviceExpiry < DateTime.Now);
            // Registering an account number that already exists fails.
            Assert.False(account.RegisterAccount("1001", "annet", "", "", "Dobbel", "", out msg));

            // The account password is changed last, after the terminal and admin ones, because
            // these calls all authenticate with the old password, which is refused for tokens once
            // it has been replaced.
            Assert.True(account.UpdateAccount("1001", "stevne24", "Elvedal skytterlag", out msg), msg);
            Assert.True(account.SetPassword("1001", "stevne24", "terminal1", PasswordEntity.Terminal, out msg), msg);
            Assert.True(account.SetPassword("1001", "stevne24", "admin123", PasswordEntity.Admin, out msg), msg);
            Assert.True(account.SetPassword("1001", "stevne24", "nytt2026", PasswordEntity.Account, out msg), msg);
            Assert.True(account.GetAccountInfo("1001", "nytt2026", out info, out msg), msg);
            Assert.Equal("Elvedal skytterlag", info.fullname);
            // The three passwords come back as password, termPassword and adminPassword, in the
            // order they were set here: account, terminal, admin.
            Assert.Equal(new[] { "nytt2026", "terminal1", "admin123" }, new[] { info.password, info.termPassword, info.adminPassword });
            Assert.False(GardaBex.Connect.Client.GetToken("1001", "stevne24", out msg));
            Assert.True(GardaBex.Connect.Client.GetToken("1001", "nytt2026", out msg), msg);
        }

        [Fact]
        public void LiveUploadResultsListAndDelete()
        {
            string msg;
            standIn.SignIn("2001", "live2026", ServiceLevel.LiveFelt);
            Assert.Equal(40, Session.token.startlagSizeFelt);
            // The upload is a tree, in which the account holds events, an event holds
            // competitions, a competition holds results and a result holds series, and every node
            // repeats the account id.
            AccountUpdateDTO upload = new AccountUpdateDTO() { PelnetiaAccountId = "2001", name = "Elvedal skytterlag" };
            EventUpdateDTO ev = new EventUpdateDTO() { PelnetiaAccountId = "2001", InrXEventId = "ev-1" };
            CompetitionUpdateDTO comp = new CompetitionUpdateDTO() { PelnetiaAccountId = "2001", name = "Vårstevnet", InrXCompId = "comp-1", pelnetiaId = "4711", date = new DateTime(2026, 5, 2), liveResultsEnabled = true };
            ResultUpdateDTO res = new ResultUpdateDTO() { PelnetiaAccountId = "2001", InrXResId = "res-1", fName = "Kari", lName = "Nordmann" };
            // The series is sent with only its number, shot count and name.
            res.Series.Add(new SeriesUpdateDTO() { PelnetiaAccountId = "2001", Nr = 1, shotPerSeriesCount = 5, name = "Ligg" });
            comp.Results.Add(res);
            ev.Competitions.Add(comp);
            upload.Events.Add(ev);
            GardaBex.Live.Client live = new GardaBex.Live.Client();
            Assert.True(live.SubmitEventUpdate("2001", "live2026", upload, out msg), msg);

            EventResultDTO result;
            // Results are fetched by the competition's InrXCompId, and the reply carries the id of
            // the event that holds it.
            Assert.True(live.GetEventResult("2001", "live2026", "comp-1", out result, out msg), msg);
            SeriesResultDTO series = result.Competitions.Single().Results.Single(p => p.InrXResId == "res-1").Series.Single();
            Assert.Equal("ev-1", result.InrXEventId);
            // The shot string and sum read back were not part of the upload, so they come from the
            // service side; the sum matches the shots, 10+9+10+8+10 = 47.
            Assert.Equal(new object[] { 1, 5, "10,9,10,8,10", 47 }, new object[] { series.Nr, series.shotPerSeriesCount, series.shotString, series.sum });

            List<CompetitionDTO> list;
            Assert.True(live.GetCompetitionList("2001", "live2026", out list, out msg), msg);
            // Exactly one competition is listed, shown as its InrXCompId, name and pelnetiaId
            // joined by spaces.
            Assert.Equal("comp-1 Vårstevnet 4711", string.Join(";", list.Select(p => p.InrXCompId + " " + p.name + " " + p.pelnetiaId)));
            Assert.True(live.DeleteCompetition("2001", "live2026", "comp-1", out msg), msg);
            Assert.True(live.GetCompetitionList("2001", "live2026", out list, out msg), msg);
            Assert.Empty(list);
            // A second delete of the same competition fails with the not-found message.
            Assert.False(live.DeleteCompetition("2001", "live2026", "comp-1", out msg));
            Assert.StartsWith("Live-tjenesten fant ikke stevnet.", msg);
        }

        [Fact]
        public void LiveUploadIsRefusedWithoutSubscription()
        {
            string msg;
            standIn.SignIn("2002", "live2026", ServiceLevel.None);
            // Without a subscription the upload is refused, with the bare message "Forbidden".
            Assert.False(new GardaBex.Live.Client().SubmitEventUpdate("2002", "live2026", new AccountUpdateDTO() { PelnetiaAccountId = "2002" }, out msg));
            Assert.Equal("Forbidden", msg);
        }

        [Fact]
        public void PelnetiaCompetitionOrganisationsPersonsAndResults()
        {
            string msg;
            standIn.SignIn("3001", "pelnetia1", ServiceLevel.PELNETIA);
            GardaBex.Pelnetia.Client client = new GardaBex.Pelnetia.Client();
            Competition competition;
            // The competition is looked up by its number, while participation below is fetched by
            // the id the competition carries.
            Assert.True(client.GetCompetition("3001", "pelnetia1", "4711", out competition, out msg), msg);
            Assert.Equal(CompetitionStatus.Statusgodkjent, competition.status);
            Assert.Equal(ApplicationType.Startlag, competition.applicationType);
            Assert.Equal("h-1", competition.heats.Single().id);
            List<EventParticipation> participation;
            Assert.True(client.GetEventParticipation("3001", "pelnetia1", competition.id, out participation, out msg), msg);
            // One participation: person 9001 on heat h-1 at target 3.
            Assert.Equal("9001 h-1 3", string.Join(";", participation.Select(p => p.rubicPersonId + " " + p.heatId + " " + p._targetNr)));
            Assert.False(client.GetCompetition("3001", "pelnetia1", "9999", out competition, out msg));
            Assert.Equal("Fant ikke stevnet.", msg);

            List<Organization> orgs;
            // The organisations come back as the Krets first and the Klubb second.
            Assert.True(client.GetOrganization("3001", "pelnetia1", out orgs, out msg), msg);
            Assert.Equal(new[] { OrganizationFederationType.Krets, OrganizationFederationType.Klubb }, orgs.Select(p => p.organizationFederationType).ToArray());
            Organization byRubic, bySa2, byNif, byAuth;
            // The same club is found four ways: by the account number, by its own id, by NIF id,
            // and through the auth lookup, which takes no password.
            Assert.True(client.GetOrganization("3001", "pelnetia1", "3001", out byRubic, out msg), msg);
            Assert.True(client.GetOrganization("3001", "pelnetia1", byRubic.id, out bySa2, out msg), msg);
            Assert.True(client.GetOrganizationByNifId("3001", "pelnetia1", "555", out byNif, out msg), msg);
            Assert.True(client.GetOrganizationAuthByRubicId("3001", out byAuth, out msg), msg);
            Assert.All(new[] { byRubic, bySa2, byNif, byAuth }, p => Assert.Equal("Elvedal skytterlag", p.organizationName));
            // The club's federationOrganizationId points at the first listed organisation, the
            // Krets.
            Assert.Equal(orgs[0].id, byRubic.federationOrganizationId);

            PersonDTO person, byNifPerson;
            Assert.True(client.GetPerson("3001", "pelnetia1", "9001", out person, out msg), msg);
            Assert.True(client.GetPersonByNifId("3001", "pelnetia1", "91001", out byNifPerson, out msg), msg);
            Assert.Equal(byRubic.id, person.organizationId);
            // Only the date part of birthDate is compared, so a time of day on it does not matter.
            Assert.Equal(new DateTime(1990, 4, 2), person.birthDate.Date);
            Assert.Equal(person.id, byNifPerson.id);

            List<CompetitionResultDTO> results = new List<CompetitionResultDTO>() { new CompetitionResultDTO() { personId = person.id, organizationId = byRubic.id, disciplineId = "d-1", classId = "k-1", position = 1, score = 247 } };
            // Results are submitted under a competition guid, and the files written for that guid
            // are read back below.
            Assert.True(client.SubmitCompetitionResult("3001", "pelnetia1", "a3c8e0d4-5b6f-4e7a-8b9c-000000004711", results, out msg), msg);
            Assert.True(client.SubmitCompetitionResultFile("3001", "pelnetia1", "a3c8e0d4-5b6f-4e7a-8b9c-000000004711", new byte[] { 37, 80, 68, 70 }, out msg), msg);
            string folder = Path.Combine(standIn.Store, "pelnetia", "a3c8e0d4-5b6f-4e7a-8b9c-000000004711");
            // This is a plain text match, so it depends on the JSON being written without spaces
            // around the colon.
            Assert.Contains("\"personId\":\"" + person.id + "\"", File.ReadAllText(Path.Combine(folder, "result.json")));
            Assert.Equal(new byte[] { 37, 80, 68, 70 }, File.ReadAllBytes(Path.Combine(folder, "result.pdf")));
            // An unknown competition id is refused.
            Assert.False(client.SubmitCompetitionResult("3001", "pelnetia1", "ukjent", results, out msg));
        }

        [Fact]
        public void SupportFileIsStored()
        {
            string msg;
            // The bytes are stored unchanged as inrxSupport.zip under the support folder of the
            // account that sent them.
            byte[] zip = { 80, 75, 5, 6, 0, 0, 0, 0 };
            standIn.SignIn("4001", "support1", ServiceLevel.Support);
            Assert.True(new GardaBex.Support.Client().sendSupportFile("4001", "support1", WelveVio.Globals.SupportFile_inrX, zip, out msg), msg);
            Assert.Equal(zip, File.ReadAllBytes(Path.Combine(standIn.Store, "support", "4001", "inrxSupport.zip")));

            standIn.SignIn("4002", "support2", ServiceLevel.None);
            // An account at ServiceLevel.None is refused, here with the ML file kind.
            Assert.False(new GardaBex.Support.Client().sendSupportFile("4002", "support2", WelveVio.Globals.SupportFile_Ml, zip, out msg));
        }
    }
}
