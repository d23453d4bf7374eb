using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using SFP.GUI;
using WelveVio;
using Xunit;

namespace SfpOutputTests
{
    [Collection("sfp")]
    public class OutputTests
    {
        readonly Srv srv;

        public OutputTests(Srv srv) { this.srv = srv; }

        string page(SfpSelectView view, string button, string radio = null)
        {
            string html = null;
            srv.Run(() =>
            {
                if (radio != null)
                    srv.Get<RadioButton>(view, radio).Checked = true;
                SfpHtmlView htmlView = srv.Get<SfpHtmlView>(srv.main, "htmlView");
                htmlView.showHtmlPage(string.Empty);
                Srv.Click(view, button);
                html = srv.Get<string>(htmlView, "html");
            });
            return html;
        }

        [Fact]
        public void Views_show_results_clubs_shootoff_cards_prizes_and_one_result()
        {
            SfpSelectView view = srv.Get<SfpSelectView>(srv.main, "selectView");
            srv.Run(() => Srv.Click(srv.main, "velgVisningToolStripMenuItem_Click"));
            Assert.Contains("Kari Nordmann", page(view, "btnResultatVis_Click", "radioResResultat"));
            Assert.Contains("Nordby Pistolklubb", page(view, "btnResultatVis_Click", "radioResKlubboversikt"));
            Assert.Contains("<html", page(view, "btnResultatVis_Click", "radioResOmskyting"));
            Assert.Contains("Per Berg", page(view, "btnStartLagVis_Click", "radioStartLag"));
            Assert.Contains("Anne Moe", page(view, "btnStartLagVis_Click", "radioStartLagKort"));
            Assert.Contains("Testby Skytterlag", page(view, "btnPremieRapport_Click"));
            // The user picks a shooter (Kari) and the exercise.
            srv.Run(() => { srv.Get<ComboBox>(view, "cmbResDeltaker").SelectedValue = srv.kariId; srv.Get<ComboBox>(view, "cmbResOvelse").SelectedIndex = 0; });
            Assert.Contains("Kari", page(view, "btnIndResVis_Click"));
            Assert.Contains("<html", page(view, "btnKlasseforing_Click"));
        }
    }
}
