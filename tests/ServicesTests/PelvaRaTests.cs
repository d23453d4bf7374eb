/*
 * Tests the mail, firewall and cloud-drive helpers. The mail tests run EmailKit against the local
 * SmtpServer, with account user and password encrypted by the WCF cipher key, then parse what the
 * server kept with MimeKit. The firewall test changes real Windows firewall rules through
 * NetFwTypeLib and reads them back. The drive test creates folders through a DriveService and
 * checks GoogleDrive against them. The class belongs to the Services collection, so its tests
 * share that collection's fixture.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using EmailLib;
using Google.Apis.Drive.v3;
using Google.Apis.Services;
using MimeKit;
using NetFwTypeLib;
using PelvaRa;
using TelleBex;
using Util;
using WelveVio;
using Xunit;

namespace ServicesTests
{
    [Collection("Services")]
    public class PelvaRaTests
    {
        /// <summary>
        /// Uses a plain connection with user/password login. Only the password varies, so a wrong
        /// one can be tried against the same server user.
        /// </summary>
        private static TelleBex.Email smtpConfig(int port, string password)
        {
            return new TelleBex.Email()
            {
                Server = "127.0.0.1", Port = port, Name = "Stevnekontoret", FromEmail = "stevne@example.no",
                AccountUser = StringCipher.Encrypt("stevne", Globals.WcfCipherKey), AccountPassword = StringCipher.Encrypt(password, Globals.WcfCipherKey),
                SmtpSecurity = EmailSmtpSecurity.None, AuthMethod = EmailSmtpAuth.UserPass
            };
        }

        [Fact]
        public void MailWithAttachmentArrivesOverSmtp()
        {
            string attachment = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "resultater.pdf");
            // Writes six known bytes as the attachment; they are compared exactly after MIME
            // decoding.
            File.WriteAllBytes(attachment, new byte[] { 37, 80, 68, 70, 45, 49 });
            using (SmtpServer smtp = new SmtpServer(18660, "stevne", "hemmelig"))
            {
                string msg;
                List<Address> to = new List<Address>() { new Address() { name = "Kari Nordmann", address = "kari@example.no" } };
                // msg is passed as the assertion message, so the reason for a failed send shows in
                // the test output. The cc list is empty.
                Assert.True(new EmailKit().sendMail("Resultater Vårstevnet", "Vedlagt er resultatlisten.", to, new List<Address>(), new List<string>() { attachment }, smtpConfig(18660, "hemmelig"), out msg), msg);

                // Single requires that the server kept exactly one message. Its stored DATA is
                // parsed as a MIME message.
                MimeMessage mail = MimeMessage.Load(new MemoryStream(smtp.Messages.Single()));
                Assert.Equal("Resultater Vårstevnet", mail.Subject);
                Assert.Equal("Vedlagt er resultatlisten.", mail.TextBody.Trim());
                Assert.Equal("kari@example.no", mail.To.Mailboxes.Single().Address);
                MimePart part = (MimePart)mail.Attachments.Single();
                MemoryStream content = new MemoryStream();
                // DecodeTo undoes the transfer encoding, so the bytes can be compared with what
                // was written.
                part.Content.DecodeTo(content);
                Assert.Equal("resultater.pdf", part.FileName);
                Assert.Equal(new byte[] { 37, 80, 68, 70, 45, 49 }, content.ToArray());
            }
        }

        [Fact]
        public void SmtpConnectionTestChecksTheLogin()
        {
            using (SmtpServer smtp = new SmtpServer(18661, "stevne", "hemmelig"))
            {
                string msg;
                Assert.True(new EmailKit().testConnection(smtpConfig(18661, "hemmelig"), out msg), msg);
                // A wrong password makes the server answer 535, and testConnection returns false
                // with the authentication message below. Neither connection test sends a message.
                Assert.False(new EmailKit().testConnection(smtpConfig(18661, "feil"), out msg));
                Assert.Equal("Autentiseringen feilet. Kontroller brukernavn/passord.", msg);
                Assert.Empty(smtp.Messages);
            }
        }

        private static string rules()
        {
            // Lists each rule as name, protocol number and local ports; in the expected strings, 6
            // is TCP and 17 is UDP.
            return string.Join("; ", new FwPolicy2().Rules.Cast<INetFwRule>().Select(p => p.Name + " " + p.Protocol + " " + p.LocalPorts));
        }

        [Fact]
        public void FirewallRulesAreAddedAndRemoved()
        {
            Firewall fw = new Firewall();
            // Starts from no rules, so the expected list holds only the rules added here.
            Assert.True(fw.removeAllRules());
            Assert.True(fw.addTcpPortRule(8023, Globals.FwRuleNameServer));
            Assert.True(fw.addTcpPortRule(8024, Globals.FwRuleNameClient));
            Assert.True(fw.addUdpPortRule(8901, Globals.FwRuleNameBcast));
            Assert.True(fw.addTcpPortRule(8025, Globals.FwRuleNameMlClient));
            // A second TCP rule under the Server name returns false, and only the first Server
            // rule, on 8023, stays in the list.
            Assert.False(fw.addTcpPortRule(8123, Globals.FwRuleNameServer));
            Assert.Equal("inrX - Server 6 8023; inrX - Klient 6 8024; inrX - Bcast 17 8901; inrX - ML-Klient 6 8025", rules());

            Assert.True(fw.removeRule(Globals.FwRuleNameClient));
            Assert.Equal("inrX - Server 6 8023; inrX - Bcast 17 8901; inrX - ML-Klient 6 8025", rules());
            // removeAppRules drops the Server and Bcast rules but leaves ML-Klient. removeAllRules
            // then leaves none, giving an empty joined string.
            Assert.True(fw.removeAppRules());
            Assert.Equal("inrX - ML-Klient 6 8025", rules());
            Assert.True(fw.removeAllRules());
            Assert.Equal("", rules());
        }

        [Fact]
        public void DriveFileIsCreatedFoundUpdatedAndDownloaded()
        {
            // Deletes any leftover google/drive folder under the base directory before the setup
            // calls.
            string root = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "google", "drive");
            if (Directory.Exists(root))
                Directory.Delete(root, true);
            string folderType = "application/vnd.google-apps.folder";
            DriveService setup = new DriveService(new BaseClientService.Initializer());
            var folder = setup.Files.Create(new Google.Apis.Drive.v3.Data.File() { Name = "Stevner", MimeType = folderType }).Execute();
            var sub = setup.Files.Create(new Google.Apis.Drive.v3.Data.File() { Name = "2026", MimeType = folderType, Parents = new List<string>() { folder.Id } }).Execute();
            // A shared folder whose parent is outside the tree: listSharedFolderRoot finds it,
            // while listFolders with an empty id returns only Stevner.
            setup.Files.Create(new Google.Apis.Drive.v3.Data.File() { Name = "Klubbdelt", MimeType = folderType, Shared = true, SharedWithMeTime = DateTime.Now, Parents = new List<string>() { "annen" } }).Execute();

            GoogleDrive drive = new GoogleDrive();
            Assert.Equal("Stevner", drive.listFolders(string.Empty).Single().Name);
            Assert.Equal(sub.Id, drive.listFolders(folder.Id).Single().Id);
            Assert.Equal("Klubbdelt", drive.listSharedFolderRoot().Single().Name);

            string local = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "drivetest", Globals.FileDatabase);
            Directory.CreateDirectory(Path.GetDirectoryName(local));
            File.WriteAllText(local, "versjon 1");
            // Uploads into the sub folder as version 1. Lookup by name finds it there but not in
            // the parent folder.
            var created = drive.createFile(local, sub.Id);
            Assert.Equal(1, created.Version);
            Assert.Equal(created.Id, drive.getFileInfo(Globals.FileDatabase, sub.Id).Single().Id);
            Assert.Empty(drive.getFileInfo(Globals.FileDatabase, folder.Id));

            File.WriteAllText(local, "versjon 2");
            // updateFile returns the new version, 2. getFile then downloads that content to a
            // separate path, and returns false for an unknown id.
            Assert.Equal(2, drive.updateFile(local, created.Id));
            Assert.Equal(2, drive.getFileInfo(created.Id).Version);
            string restore = local + "_driveRestore";
            Assert.True(drive.getFile(restore, created.Id));
            Assert.Equal("versjon 2", File.ReadAllText(restore));
            Assert.False(drive.getFile(restore, "finnes-ikke"));
        }
    }
}
