/*
 * Integration tests for a WCF database service. Each test starts a real host on its own loopback
 * port through the Server helper, which first writes the encrypted server password into the config
 * the host reads. The helper then builds proxy clients against that port and registers them with
 * the same password. The tests drive seed counts, create/read/update/delete calls, registration
 * bookkeeping, callbacks to other clients, backups and the UDP broadcast. Callback tests hook
 * static events on SfpDbWcfCbHandle and unhook them in finally, so later tests do not inherit the
 * handlers. Disposing the helper stops the host and aborts every client it built.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.ServiceModel;
using System.Threading;
using SfpDbWcfProxy;
using SyneTro;
using WelveVio;
using Xunit;

namespace ServerTests
{
    /// <summary>
    /// A host started as 002 Program starts it, and clients built as 002 ClientConfiguration builds
    /// them; the server password is set in the config the host reads.
    /// </summary>
    public class Server : IDisposable
    {
        public TalriTro.WcfHostLib host;
        public int port;
        /// <summary>
        /// Encrypted with the cipher key the clients use. The constructor writes it into the config
        /// and registered() sends it, so host and client hold the same ciphertext.
        /// </summary>
        public readonly string password = Util.StringCipher.Encrypt("skytter", Globals.WcfCipherKey);
        /// <summary>
        /// Every proxy built by client() is kept so Dispose can abort it, including proxies a test
        /// has already unregistered or aborted itself.
        /// </summary>
        private readonly List<SfpDbWcfProxy.SfpDbWcfProxy> clients = new List<SfpDbWcfProxy.SfpDbWcfProxy>();

        /// <summary>
        /// The config must be saved before startServer, because the host reads the password from
        /// it. startServer reports the bound port through out, and the test requires it to equal
        /// the requested one. For that reason each test uses a port of its own, 18101 to 18109.
        /// </summary>
        public Server(int port, int maxBkpFiles = 10, int bkpInterval = 0)
        {
            TelleBex.TelleBexHandle cfgHandle = new TelleBex.TelleBexHandle();
            TelleBex.Config cfg = cfgHandle.getConfig();
            cfg.SrvClientCom.Password = password;
            Assert.True(cfgHandle.saveConfig(cfg));
            // host is passed by ref and set by startServer; Dispose and some tests call stop() on
            // it.
            Assert.True(TalriTro.ServerManager.startServer(ref host, port, maxBkpFiles, bkpInterval, out this.port));
            Assert.Equal(port, this.port);
        }

        public SfpDbWcfProxy.SfpDbWcfProxy client()
        {
            // The endpoint address targets the port the host reported. The callback context wraps
            // a new SfpDbWcfCbHandle, whose static events the callback tests subscribe to.
            var c = new SfpDbWcfProxy.SfpDbWcfProxy(new InstanceContext(new SfpDbWcfCbHandle()),
                WcfClientConfiguration.getBinding("127.0.0.1", "0", Globals.WcfClientUrl),
                WcfClientConfiguration.getEndpointAddress("127.0.0.1", port.ToString()));
            clients.Add(c);
            return c;
        }

        /// <summary>
        /// Fails the test at once if Register returns false, so callers always get a registered
        /// session.
        /// </summary>
        public SfpDbWcfProxy.SfpDbWcfProxy registered(clientType type)
        {
            var c = client();
            Assert.True(c.Register(type, password));
            return c;
        }

        public void Dispose()
        {
            // Tests that already stopped the host reach this stop() a second time. Clients are
            // aborted rather than closed, which also ends channels that are faulted or whose
            // server is gone.
            host.stop();
            clients.ForEach(c => c.Abort());
        }

        /// <summary>
        /// Polls cond up to 100 times with 100 ms sleeps, then returns one final evaluation, so the
        /// wait is about ten seconds at most. For example, a condition that turns true on the third
        /// check returns after about 200 ms. Callback results arrive on other threads, so tests
        /// wait on them instead of asserting at once.
        /// </summary>
        public static bool waitFor(Func<bool> cond)
        {
            for (int i = 0; i < 100 && !cond(); i++)
                Thread.Sleep(100);
            return cond();
        }
    }

    public class ServiceTests
    {
        [Fact]
        public void FirstStartCreatesAndSeedsTheDatabase()
        {
            // Deleting the database first makes the host create and seed it on startup. The counts
            // below are the seeded rows per table as read through a registered client.
            File.Delete(Globals.FileDatabasePath);
            using (Server srv = new Server(18101))
            {
                Assert.True(File.Exists(Globals.FileDatabasePath));
                var c = srv.registered(clientType.sfp);
                Assert.Equal(24, c.getKlasse().Count);
                Assert.Equal(23, c.getMklasse().Count);
                Assert.Equal(41, c.getOvelseDef().Count);
                Assert.Equal(15, c.getHovedOvelse().Count);
                Assert.Equal(7, c.getDistrikt().Count);
                Assert.Equal(20, c.getKrets().Count);
                Assert.Equal(5, c.getBane().Count);
                Assert.Equal(3, c.getRangering().Count);
            }
        }

        [Fact]
        public void RegisterNeedsTheServerPasswordAndKeepsOneEntryPerSession()
        {
            using (Server srv = new Server(18102))
            {
                var c = srv.client();
                // A password encrypted from other plain text is refused, and the refused session
                // does not appear in the connected list.
                Assert.False(c.Register(clientType.sfp, Util.StringCipher.Encrypt("feil", Globals.WcfCipherKey)));
                Assert.Empty(c.getConnectedClients());

                Assert.True(c.Register(clientType.sfp, srv.password));
                Assert.True(c.Ping());
                // Only the version that Cmn.getVersion reads from the SyraDor assembly is
                // accepted; an arbitrary other version is refused.
                Assert.True(c.CheckVersion(Cmn.getVersion(typeof(SyraDor.SyraDor).Assembly)));
                Assert.False(c.CheckVersion("0.0.0.1"));
                // SetActiveStevne of the same session updates its entry, it adds none.
                Assert.True(c.SetActiveStevne(clientType.sfpTypeMain, 1, 1));
                // A second session registers. Since c's entry was updated rather than duplicated,
                // the list holds exactly two entries, and exactly one of them has current set.
                var other = srv.registered(clientType.sfp);
                List<SyraDor.RemClientConnection> cons = c.getConnectedClients();
                Assert.Equal(2, cons.Count);
                Assert.Single(cons, p => p.current);
                Assert.Equal("127.0.0.1", cons[0].ipAddress);

                // After c unregisters, the other session sees a single entry left.
                Assert.True(c.UnRegister());
                Assert.Single(other.getConnectedClients());
            }
        }

        [Fact]
        public void ClubAndShooterCreateReadUpdateDelete()
        {
            using (Server srv = new Server(18103))
            {
                var c = srv.registered(clientType.sfp);
                // KretsId comes from the seeded list. The nifId is set as the number 4711 and
                // later found with the string "4711"; an empty string finds no club.
                int klubbId = c.insertKlubb(new Klubb { navn = "Testby Skytterlag", kortnavn = "Testby", KretsId = c.getKrets().First().Id, nifId = 4711 });
                Klubb klubb = c.getKlubbById(klubbId);
                klubb.sted = "Testby";
                Assert.True(c.updateKlubb(klubb));
                Assert.Equal("Testby", c.getKlubbById(klubbId).sted);
                Assert.Equal(klubbId, c.getKlubbByNifId("4711").Id);
                Assert.Null(c.getKlubbByNifId(""));

                int deltakerId = c.insertDeltaker(new Deltaker { fnavn = "Kari", enavn = "Nordmann", KlubbId = klubbId, nifId = 815 });
                Deltaker d = c.getDeltakerById(deltakerId);
                d.enavn = "Nordkvinne";
                Assert.True(c.updateDeltaker(d));
                Assert.Equal("Nordkvinne", c.getDeltakerByNifId("815").enavn);

                // A club with shooters is kept.
                Assert.False(c.deleteKlubb(klubbId));
                // With its only shooter removed, the club can now be deleted, and reading it back
                // gives null.
                Assert.True(c.deleteDeltaker(deltakerId));
                Assert.True(c.deleteKlubb(klubbId));
                Assert.Null(c.getKlubbById(klubbId));
            }
        }

        [Fact]
        public void EntryInAnExerciseShowsInTheComposedViews()
        {
            using (Server srv = new Server(18107))
            {
                var c = srv.registered(clientType.sfp);
                // Builds the chain an entry needs: a club, a shooter, an arrangement and a stevne
                // in it, using the first seeded BaneLok and LiveProfil. It then adds a start team
                // for the exercise's HovedOvelse and a team in the stevne.
                int klubbId = c.insertKlubb(new Klubb { navn = "Stevne IL", kortnavn = "StevneIL", KretsId = c.getKrets().First().Id });
                int deltakerId = c.insertDeltaker(new Deltaker { fnavn = "Ola", enavn = "Skytter", KlubbId = klubbId });
                int arrId = c.insertArrangement(new Arrangement { navn = "Testarrangement" });
                int stevneId = c.insertStevne(new Stevne { navn = "Teststevne", stevnenr = "1", dato = DateTime.Today, KlubbId = klubbId,
                    BaneLokId = c.getBaneLok().First().Id, ArrangementId = arrId, LiveProfilId = c.getLiveProfil().First().Id });
                OvelseDef ovelse = c.getOvelseDef().First();
                int startLagId = c.insertStartLag(new StartLag { nr = 1, dato = DateTime.Today, ArrangementId = arrId, HovedOvelseId = ovelse.HovedOvelseId });
                // The entry's own class is the seeded "none" class, while both of its team classes
                // use a real Mklasse. This lets the ranking check below tell whether the class is
                // read from the team.
                int none = c.getKlasse().First(p => p.navn == Globals.KlasseNone).Id;
                int mKlasse = c.getMklasse().First(p => p.navn != Globals.KlasseNone).Id;
                int lagId = c.insertLag(new Lag { navn = "Lag 1", StevneId = stevneId, OvelseDefId = ovelse.Id, MklasseId = mKlasse, mestNm = true });
                // Returns the new row's id, which must be positive. Standplass 7 and team 1 are
                // read back in the views below.
                int resId = c.insertResultatReturnId(new Resultat { StevneId = stevneId, DeltakerId = deltakerId, KlubbId = klubbId, OvelseDefId = ovelse.Id,
                    KlasseId = none, MklasseId1 = mKlasse, MklasseId2 = mKlasse, startLagId = startLagId, standplass = 7, lagId1 = lagId, lag1active = true });
                Assert.True(resId > 0);

                // For this exercise, stevne, shooter and start team, the view reports the shooter
                // as entered in both the exercise and the start team.
                PamKontrView pam = c.getPamKontrNew(ovelse.Id, stevneId, deltakerId, 0, 0, startLagId);
                Assert.True(pam.inOvelse && pam.inStartLag);
                Assert.Equal(1, pam.startLagNr);
                Assert.Equal(klubbId, pam.klubbId);
                ResultatViewStartLag row = c.getResultatViewByStartLag(startLagId).Single();
                // Compares the joined fields as one array, so a failure shows them all: result id,
                // standplass 7, first and last name, club short name, exercise name, start team
                // number 1 and stevne name.
                Assert.Equal(new object[] { resId, 7, "Ola", "Skytter", "StevneIL", ovelse.navn, 1, "Teststevne" },
                    new object[] { row.Id, row.standplass, row.fnavn, row.enavn, row.klubbShortNavn, row.ovelseNavn, row.startLagNr, row.stevneNavn });
                Assert.Equal("Lag 1", row.lag1navn);
                // The team ranking takes the class of the team.
                Assert.Equal(mKlasse, c.getResultatViewLagNmOvelse(stevneId, ovelse.Id, false).Single().mKlasseId);
                // The shooter is found both through the stevne and through the arrangement.
                Assert.Equal(deltakerId, c.getDeltakerByStevneId(stevneId).Single().Id);
                Assert.Equal(deltakerId, c.getDeltakerByArrId(arrId).Single().Id);
                // A shooter with an entry is kept.
                Assert.False(c.deleteDeltaker(deltakerId));
            }
        }

        [Fact]
        public void ChangesReachTheOtherClientsAndStopSendsShutdown()
        {
            // Filled from WCF callback threads, so every access takes the lock. Each entry is
            // whether the change was an INSERT ("True"/"False"), a colon, then the name.
            var notices = new List<string>();
            dbChange onKlubb = (t, id, name, e1, e2) => { lock (notices) notices.Add((t == dbChangeType.INSERT) + ":" + name); };
            int shutdowns = 0;
            // Interlocked, because the callback runs on a thread other than the test's.
            notify onShutdown = () => Interlocked.Increment(ref shutdowns);
            // The events are static and shared by every SfpDbWcfCbHandle, so notices to both
            // clients land in the same list. Two clients therefore yield two entries for one
            // insert.
            SfpDbWcfCbHandle.klubbChange += onKlubb;
            SfpDbWcfCbHandle.shutdownInfo += onShutdown;
            try
            {
                using (Server srv = new Server(18104))
                {
                    var a = srv.registered(clientType.sfp);
                    var b = srv.registered(clientType.sfp);
                    int kretsId = a.getKrets().First().Id;
                    a.insertKlubb(new Klubb { navn = "Varsel IL", kortnavn = "Varsel", KretsId = kretsId });
                    // Every registered main client is told, the sender too.
                    Assert.True(Server.waitFor(() => { lock (notices) return notices.Count == 2; }));
                    Assert.All(notices, n => Assert.Equal("True:Varsel IL", n));

                    // After a unregisters, only b remains registered. The second insert, though
                    // sent by a, therefore gives exactly one notice.
                    Assert.True(a.UnRegister());
                    // Cleared under the lock before the insert, so only the new notice is counted.
                    lock (notices) notices.Clear();
                    a.insertKlubb(new Klubb { navn = "Varsel 2 IL", kortnavn = "Varsel2", KretsId = kretsId });
                    Assert.True(Server.waitFor(() => { lock (notices) return notices.Count == 1; }));

                    // Stopping the host tells the client still registered.
                    srv.host.stop();
                    // Only b is still registered when the host stops, so exactly one shutdown
                    // notice arrives.
                    Assert.True(Server.waitFor(() => shutdowns == 1));
                }
            }
            finally
            {
                SfpDbWcfCbHandle.klubbChange -= onKlubb;
                SfpDbWcfCbHandle.shutdownInfo -= onShutdown;
            }
        }

        [Fact]
        public void AVanishedClientIsDroppedAndTheOthersStillGetShutdown()
        {
            int shutdowns = 0;
            notify onShutdown = () => Interlocked.Increment(ref shutdowns);
            SfpDbWcfCbHandle.shutdownInfo += onShutdown;
            try
            {
                using (Server srv = new Server(18109))
                {
                    var a = srv.registered(clientType.sfp);
                    // This client registers, then aborts its channel without unregistering, so the
                    // server still lists it until a callback to it fails.
                    srv.registered(clientType.sfp).Abort();
                    // The failed notice to the vanished client drops it.
                    a.insertKlubb(new Klubb { navn = "Borte IL", kortnavn = "Borte", KretsId = a.getKrets().First().Id });
                    // Polled, because the vanished client is dropped when the notice for this
                    // insert fails, which can be after insertKlubb returns.
                    Assert.True(Server.waitFor(() => a.getConnectedClients().Count == 1));

                    // A vanished client before it in the list does not keep the shutdown from it.
                    Assert.True(a.UnRegister());
                    srv.registered(clientType.sfp).Abort();
                    Assert.True(a.Register(clientType.sfp, srv.password));
                    srv.host.stop();
                    Assert.True(Server.waitFor(() => shutdowns == 1));
                }
            }
            finally
            {
                SfpDbWcfCbHandle.shutdownInfo -= onShutdown;
            }
        }

        [Fact]
        public void NotifyElTgtClientReachesOnlyElectronicTargetClients()
        {
            var received = new List<object>();
            // Records the items under a lock, since the callback runs on a service thread, and
            // answers true.
            notifyElTgt onElTgt = info => { lock (received) received.AddRange(info); return true; };
            SfpDbWcfCbHandle.notifyElTgt += onElTgt;
            try
            {
                using (Server srv = new Server(18108))
                {
                    var main = srv.registered(clientType.sfp);
                    // With only a main-type client registered, the call returns false and no
                    // callback runs.
                    Assert.False(main.NotifyElTgtClient(new List<object> { 3, 7 }));
                    Assert.Empty(received);

                    // Once a siusRemote client is registered, the call returns true and the
                    // callback receives the same two items in order.
                    var elTgt = srv.registered(clientType.siusRemote);
                    Assert.True(main.NotifyElTgtClient(new List<object> { 3, 7 }));
                    Assert.Equal(new List<object> { 3, 7 }, received);
                    // The target's own calls still reach the service after the answer.
                    Assert.True(elTgt.Ping());
                }
            }
            finally
            {
                SfpDbWcfCbHandle.notifyElTgt -= onElTgt;
            }
        }

        [Fact]
        public void BackupCopiesTheDatabaseAndKeepsTheConfiguredNumber()
        {
            // Recreates the backup folder with three placeholder files named in a date_time form
            // that sorts by name. Their content is text, not a database.
            string dir = Path.Combine(Globals.DirBkp, Globals.DirBkpDb);
            if (Directory.Exists(dir))
                Directory.Delete(dir, true);
            Directory.CreateDirectory(dir);
            foreach (string old in new[] { "00.01.01_10.00.00", "00.01.02_10.00.00", "00.01.03_10.00.00" })
                File.WriteAllText(Path.Combine(dir, old + "-" + Globals.FileDatabase), "gammel");
            // Limits the host to two backup files. The test runs the callback itself rather than
            // waiting for the timer.
            using (Server srv = new Server(18105, maxBkpFiles: 2, bkpInterval: 1))
            {
                // What the backup timer runs each interval, on a pool thread as the timer does.
                var bkp = typeof(TalriTro.WcfHostLib).GetMethod("bkpTimerCallback", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance);
                System.Threading.Tasks.Task.Run(() => bkp.Invoke(srv.host, new object[] { null })).Wait();
                // Descending name order puts the new backup at index 0 and the one old file kept
                // at index 1. With a limit of two, the two older placeholders are removed.
                string[] files = Directory.GetFiles(dir).OrderByDescending(p => p).ToArray();
                Assert.Equal(2, files.Length);
                Assert.EndsWith("00.01.03_10.00.00-" + Globals.FileDatabase, files[1]);
                // The new copy opens as a database holding the 24 seeded Klasse rows, so it is a
                // copy of the live database and not a placeholder.
                using (Ctx copy = new Ctx(files[0]))
                    Assert.Equal(24, copy.Klasse.Count());
            }
        }

        [Fact]
        public void BroadcastAnnouncesVersionPortAndAddress()
        {
            Environment.SetEnvironmentVariable("SFP_BCAST_ADDRESS", "127.0.0.1");
            using (UdpClient listener = new UdpClient(new IPEndPoint(IPAddress.Loopback, 18190)))
            using (Server srv = new Server(18106))
            {
                // Receive blocks for at most ten seconds, so a missing broadcast fails the test
                // instead of hanging it.
                listener.Client.ReceiveTimeout = 10000;
                // Sends to the listener's port 18190 on loopback.
                srv.host.startBroadcast(1, 18190, IPAddress.Loopback);
                IPEndPoint from = null;
                string text = System.Text.Encoding.UTF8.GetString(listener.Receive(ref from));
                srv.host.stopBroadcast();
                // The text is the BcastCont prefix, the host assembly version, the service port
                // and the address, joined by hyphens.
                Assert.Equal(Globals.BcastCont + Cmn.getVersion(typeof(TalriTro.WcfHostLib).Assembly) + "-18106-127.0.0.1", text);
            }
        }
    }
}
