using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using AlleRex.Live;
using GardaBex.Account.Entities;
using SyneTro;
using Xunit;

namespace ImportExportTests
{
    /// <summary>Upload to and download from the Live service (stand-in), as SfpConfig's Live menu and the sync timer do it.</summary>
    public class LiveTests : IDisposable
    {
        /// <summary>
        /// xUnit makes a new LiveTests for each test, so each gets its own server and database.
        /// </summary>
        Srv srv = new Srv();
        ServiceStandIn.Server standIn;
        List<string> errors = new List<string>();

        public LiveTests()
        {
            LiveServices.sendError += errors.Add;
            LiveSyncBgw.sendError += errors.Add;
            srv.addArrangement();
            // The scores entered on the Live service: one series for each entry.
            string series = string.Join(",", srv.resIds.Select((id, i) => "{ \"InrXResId\": \"" + srv.db.getResultatById(id).inrxId + "\", \"Nr\": 1, \"shotString\": \"10,9,10,8,10\", \"shotPoints\": " + (47 - i) + ", \"sum\": " + (47 - i) + " }"));
            // Account "501" matches the organising club's pelnetiaId set in addArrangement.
            standIn = srv.services("{ \"liveSeries\": [ " + series + " ] }", "501", "live2026");
        }

        public void Dispose()
        {
            LiveServices.sendError -= errors.Add;
            LiveSyncBgw.sendError -= errors.Add;
            standIn.Dispose();
            srv.Dispose();
        }

        void pay()
        {
            string msg;
            // Gives account "501" both Live levels with 40 and 40 for a year, then requires a new
            // token to succeed.
            standIn.SetSubscription("501", (int)(ServiceLevel.LiveFelt | ServiceLevel.LiveBane), 40, 40, DateTime.Now.AddYears(1));
            Assert.True(GardaBex.Connect.Client.GetToken("501", "live2026", out msg), msg);
        }

        [Fact]
        public void UploadStopsWithoutSubscriptionThenSendsEntriesAndFetchesResults()
        {
            string msg;
            LiveServices live = new LiveServices(ref srv.db);
            // Without a subscription the upload fails with the message about relays having more
            // participants than the agreement includes.
            Assert.False(live.UploadData("501", "live2026", "Testby Skytterlag", srv.stevneId, out msg));
            Assert.StartsWith("Ett eller flere startlag har flere deltakere enn det tjenesteavtalen inkluderer.", msg);

            pay();
            Assert.True(live.UploadData("501", "live2026", "Testby Skytterlag", srv.stevneId, out msg), msg + string.Join("\n", errors));
            Stevne stevne = srv.db.getStevneById(srv.stevneId);
            GardaBex.Live.Entities.Result.EventResultDTO onLive;
            Assert.True(new GardaBex.Live.Client().GetEventResult("501", "live2026", stevne.inrxId, out onLive, out msg), msg);
            Assert.Equal(srv.db.getArrangementById(srv.arrId).inrxId, onLive.InrXEventId);
            Assert.Equal(srv.resIds.Select(p => srv.db.getResultatById(p).inrxId).OrderBy(p => p), onLive.Competitions.Single().Results.Select(p => p.InrXResId).OrderBy(p => p));

            Assert.True(live.DownloadData("501", "live2026", srv.stevneId, out msg), msg + string.Join("\n", errors));
            Assert.Equal(new[] { 47, 46 }, srv.resIds.Select(p => srv.db.getResultatById(p).totsum));
        }

        [Fact]
        public void SyncTimerUploadsAndDownloads()
        {
            pay();
            // Polls up to 60 times 500 ms apart, about 30 s, until the second entry shows 46; the
            // timer is stopped before asserting.
            LiveSyncBgw sync = new LiveSyncBgw(ref srv.db, srv.stevneId, true);
            sync.start();
            for (int i = 0; i < 60 && srv.db.getResultatById(srv.resIds[1]).totsum != 46; i++)
                Thread.Sleep(500);
            sync.dispose();
            Assert.True(errors.Count == 0, string.Join("\n", errors));
            Assert.Equal(new[] { 47, 46 }, srv.resIds.Select(p => srv.db.getResultatById(p).totsum));
        }
    }
}
