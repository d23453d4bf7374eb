/*
 * Checks that the ES button in the entry window sends the chosen arrangement and relay to an
 * electronic-target client registered over WCF, and that the client's answer comes back without a
 * box. The test registers its own proxy as that client on the window's port. It collects what
 * arrives through the static notifyElTgt callback, and a timer watches for modal forms while the
 * click runs.
 */
using System.Collections.Generic;
using System.Linq;
using System.ServiceModel;
using System.Windows.Forms;
using SFP.GUI;
using SyneTro;
using WelveVio;
using Xunit;
using static SfpEntryTests.Window;

namespace SfpEntryTests
{
    public class ElTgtTests
    {
        /// <summary>
        /// "Send til ES" in the entry window: the chosen relay reaches the connected
        /// electronic-target client through the server, and the client's answer comes back (no
        /// error box).
        /// </summary>
        [Fact]
        public void SendToElectronicTargetsReachesTheConnectedTargetClient()
        {
            using (Window w = new Window(18722))
            {
                Stevne st = w.stevne("Vinter 1", w.db.insertKlubb(new Klubb { navn = "Testby Skytterlag", kortnavn = "Testby", KretsId = w.db.getKrets().First().Id }));
                SfpPamelding f = w.open<SfpPamelding>("pameldingToolStripMenuItem_Click", "pamelding");
                HovedOvelse luft = w.db.getHovedOvelse().Single(h => h.navn == "Luftpistol");
                List<StartLag> lag = w.relays(f, luft.Id, 2);

                var got = new List<object>();
                // notifyElTgt is static; this handler adds every value it receives to got and
                // returns true as the client's answer.
                SfpDbWcfProxy.SfpDbWcfCbHandle.notifyElTgt += info => { got.AddRange(info); return true; };
                var tgt = new SfpDbWcfProxy.SfpDbWcfProxy(new InstanceContext(new SfpDbWcfProxy.SfpDbWcfCbHandle()),
                    WcfClientConfiguration.getBinding("127.0.0.1", "0", Globals.WcfMlClientUrl), WcfClientConfiguration.getEndpointAddress("127.0.0.1", "18722"));
                // The proxy registers as ElTgtRest with the default password encrypted by the
                // cipher key.
                Assert.True(tgt.Register(clientType.ElTgtRest, Util.StringCipher.Encrypt(Globals.WcfDefaultPassword, Globals.WcfCipherKey)));

                c<ComboBox>(f, "cmboPamOvelse").SelectedValue = w.db.getOvelseDefByHovedOvId(luft.Id).Single(o => o.navn == "Luftpistol 60").Id;
                c<ComboBox>(f, "cmboPamStartLag").SelectedValue = lag[1].Id;
                bool box = false;
                // Every 100 ms the timer closes any visible modal form and records it in box, so
                // an error box cannot hold up the click and still fails the test.
                Timer guard = new Timer { Interval = 100 };
                guard.Tick += (s, e) => { foreach (Form d in Application.OpenForms.OfType<Form>().Where(x => x.Modal && x.Visible).ToList()) { box = true; d.Close(); } };
                guard.Start();
                click(f, "btnPamES_Click");
                guard.Stop();
                tgt.Abort();
                Assert.False(box);
                // The client receives the arrangement id first, then the id of relay 2.
                Assert.Equal(new List<object> { st.ArrangementId, lag[1].Id }, got);
            }
        }
    }
}
