/*
 * Drives the configuration window through a whole competition setup. It creates a range, a prize
 * setup and an arrangement, then an exercise of one's own and a competition that is activated,
 * edited with a prize rule and finally deleted. Controls are found by name with c<T> and handlers
 * are fired with click. Dialogs are answered with answer, registered before the click that shows
 * them. List contents are checked by polling with waitFor, while stored values are read straight
 * from w.db.
 */
using System.Linq;
using System.Windows.Forms;
using SFP.GUI;
using SyneTro;
using Xunit;
using static SfpEntryTests.Window;

namespace SfpEntryTests
{
    public class ConfigTests
    {
        [Fact]
        public void CompetitionIsSetUpAndActivatedFromTheConfigWindow()
        {
            using (Window w = new Window(18710))
            {
                SfpConfig f = w.open<SfpConfig>("konfigurasjonToolStripMenuItem_Click", "config");
                // The club is written straight to the database under the first Krets and serves as
                // the competition's organiser later on.
                int klubbId = w.db.insertKlubb(new Klubb { navn = "Testby Skytterlag", kortnavn = "Testby", KretsId = w.db.getKrets().First().Id });

                // Range, prize setup, arrangement: typed in and added; the lists follow the service.
                c<TextBox>(f, "txtBaneNavn").Text = "Testbane";
                click(f, "btnNyBane_Click");
                c<TextBox>(f, "txtPremNavn").Text = "Standard";
                click(f, "btnPremNy_Click");
                c<TextBox>(f, "txtArrangementNavn").Text = "Vinterstevnet";
                click(f, "btnArrangementNy_Click");
                Assert.True(waitFor(() => c<ListView>(f, "listViewArrangement").Items.Count == 1));
                Assert.Contains(c<ListView>(f, "listViewBaner").Items.Cast<ListViewItem>(), i => i.Text == "Testbane");
                // The new prize setup is stored with premietype "A", which the prize rule added to
                // the competition later also shows.
                Assert.Equal("A", w.db.getPremiering().Single(p => p.navn == "Standard").premietype);

                // A main exercise of one's own (after the warning) and an exercise under it.
                c<TextBox>(f, "txtNavnHOvelse").Text = "Egen";
                answer<Form>(d => press(d, "Yes"));
                click(f, "btnNyHOvelse_Click");
                Assert.True(waitFor(() => c<ListView>(f, "listViewHoOvelse").Items.Cast<ListViewItem>().Any(i => i.Text == "Egen")));
                select(c<ListView>(f, "listViewHoOvelse"), "Egen");
                c<TextBox>(f, "txtNavnOvelse").Text = "Egen 1";
                click(f, "btnNyOvelse_Click");
                Assert.True(waitFor(() => c<ListView>(f, "listViewOvelse").Items.Count == 1));
                HovedOvelse ho = w.db.getHovedOvelse().Single(h => h.navn == "Egen");
                // Four series in the first part give 4 * 3 = 12, the value the test checks.
                Assert.Equal(12, w.db.getOvelseDefByHovedOvId(ho.Id).Single().serierpdelovelse1 * 3);

                // A competition under the arrangement, then activated.
                Arrangement arr = w.db.getArrangement().Single();
                // The organiser combo is polled until it holds the one club, so that selecting it
                // by value finds an item.
                Assert.True(waitFor(() => c<ComboBox>(f, "cmbStevneArrangor").Items.Count == 1));
                c<TextBox>(f, "txtStevneNavn").Text = "Vinter 1";
                c<ComboBox>(f, "cmbStevneArrangor").SelectedValue = klubbId;
                // The automatic organiser box is cleared, and the stored competition is then
                // checked to carry the chosen club.
                c<CheckBox>(f, "chkStevneArrAuto").Checked = false;
                c<ComboBox>(f, "cmbStevneArrangement").SelectedValue = arr.Id;
                click(f, "btnNyStevne_Click");
                Assert.True(waitFor(() => c<ListView>(f, "listViewStevner").Items.Count == 1));
                Stevne st = w.db.getStevneByArrId(arr.Id).Single();
                Assert.Equal(klubbId, st.KlubbId);
                select(c<ListView>(f, "listViewStevner"), "Vinter 1");
                click(f, "btnStevneAktiver_Click");
                // Activation sets the static SfpBaseForm.stevneId and arrId and puts the
                // competition's name in the main window's title.
                Assert.Equal(st.Id, SfpBaseForm.stevneId);
                Assert.Equal(arr.Id, SfpBaseForm.arrId);
                Assert.Contains("Vinter 1", w.gui.Text);

                // Edited with a prize rule and saved: stored, listed, the active name follows;
                // then the rule is deleted. An unpaid account is offered neither Live nor PELNETIA.
                // A club added meanwhile leaves the organiser chosen.
                w.db.insertKlubb(new Klubb { navn = "Nabo Skytterlag", kortnavn = "Nabo", KretsId = w.db.getKrets().First().Id });
                Assert.True(waitFor(() => c<ComboBox>(f, "cmbStevneArrangor").Items.Count == 2));
                Assert.Equal(klubbId, c<ComboBox>(f, "cmbStevneArrangor").SelectedValue);
                c<TextBox>(f, "txtStevneNavn").Text = "Vinter 1b";
                c<TextBox>(f, "txtStevneSted").Text = "Elvedal";
                // The prize rule dialog is confirmed with its default choice, which is the prize
                // setup made above.
                answer<SfpSelectPremiering>(d => press(d, "OK"));
                click(f, "btnStevnePremieLeggTil_Click");
                click(f, "btnLagreStevne_Click");
                Assert.True(waitFor(() => c<ListView>(f, "listViewStevner").Items[0].Text == "Vinter 1b"));
                Assert.Equal("Elvedal", w.db.getStevneById(st.Id).sted);
                Assert.Contains("Vinter 1b", w.gui.Text);
                Assert.Equal("A", w.db.getPremieringStevneViewByStevneId(st.Id).Single().premietype);
                c<ListView>(f, "listViewStevnePrem").Items[0].Selected = true;
                click(f, "btnStevnePremieSlett_Click");
                click(f, "btnLagreStevne_Click");
                Assert.Empty(w.db.getPremieringStevneViewByStevneId(st.Id));
                // The context menu's Opening handler is called directly with a null sender to
                // decide which items are available.
                call(f, "stevneCtxMnu_Opening", null, new System.ComponentModel.CancelEventArgs());
                Assert.False(c<ToolStripMenuItem>(f, "tsmLive").Available || c<ToolStripMenuItem>(f, "tsmPelnetia").Available);

                // A class's ranking flag is stored.
                select(c<ListView>(f, "listViewKlasser"), "B");
                // The flag is flipped from whatever it was, so the check holds for either starting
                // value.
                bool rang = c<CheckBox>(f, "chkKlasseRang").Checked;
                c<CheckBox>(f, "chkKlasseRang").Checked = !rang;
                click(f, "btnLagreKlasse_Click");
                Assert.Equal(!rang, w.db.getKlasse().Single(k => k.navn == "B").rangering);

                // The exercise's series changed and saved; the competition deleted with its arrangement.
                select(c<ListView>(f, "listViewHoOvelse"), "Egen");
                // The third part's series count is saved to serierpdelovelse3 of the same exercise
                // definition.
                c<NumericUpDown>(f, "numSerierDelOvelse3").Value = 2;
                click(f, "btnLagreOvelse_Click");
                Assert.Equal(2, w.db.getOvelseDefByHovedOvId(ho.Id).Single().serierpdelovelse3);
                select(c<ListView>(f, "listViewStevner"), "Vinter 1b");
                // The deletion is confirmed with "Ja"; it clears the active stevneId to 0 and
                // removes the arrangement along with the competition.
                answer<Form>(d => press(d, "Ja"));
                click(f, "btnSlettStevne_Click");
                Assert.True(waitFor(() => SfpBaseForm.stevneId == 0 && c<ListView>(f, "listViewStevner").Items.Count == 0));
                Assert.Empty(w.db.getArrangement());
            }
        }
    }
}
