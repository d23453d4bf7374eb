/*
 * Takes a club and one person in the club-and-person window through adding, editing, showing
 * classes and deleting, checking each step in w.db. The person joins the club chosen with Velg
 * klubb. The class view is read inside its answer callback and closed there, since it is shown
 * during the click.
 */
using System.Linq;
using System.Windows.Forms;
using SFP.GUI;
using SyneTro;
using Xunit;
using static SfpEntryTests.Window;

namespace SfpEntryTests
{
    public class KlubbTests
    {
        [Fact]
        public void ClubsAndPersonsAreAddedEditedShownAndDeleted()
        {
            using (Window w = new Window(18712))
            {
                SfpKlubbSkytt f = w.open<SfpKlubbSkytt>("klubberOgDeltakereToolStripMenuItem_Click", "klubbSkytt");
                ListView klubber = c<ListView>(f, "listViewKlubb"), personer = c<ListView>(f, "listViewSkytter");

                c<TextBox>(f, "txtNavn").Text = "Testby Skytterlag";
                c<TextBox>(f, "txtKortnavn").Text = "Testby";
                c<ComboBox>(f, "cmbKrets").SelectedIndex = 2;
                click(f, "btnNew_Click");
                Assert.True(waitFor(() => klubber.Items.Count == 1));
                // The new club is selected again before the contact is edited, and the saved row
                // still has the short name typed at creation.
                select(klubber, "Testby Skytterlag");
                c<TextBox>(f, "txtKontakt").Text = "Per";
                click(f, "btnLagre_Click");
                Klubb klubb = w.db.getKlubb().Single();
                Assert.Equal("Per", klubb.kontakt);
                Assert.Equal("Testby", klubb.kortnavn);

                // A person joins the club chosen with "Velg klubb".
                click(f, "btnBrukKlubb_Click");
                c<TextBox>(f, "txtForNavn").Text = "Kari";
                c<TextBox>(f, "txtEtterNavn").Text = "Nordmann";
                c<TextBox>(f, "txtfAar").Text = "1990";
                click(f, "btnNewSkytter_Click");
                Assert.True(waitFor(() => personer.Items.Count == 1));
                // Persons are listed as "last name, first name".
                select(personer, "Nordmann, Kari");
                c<TextBox>(f, "txtSted2").Text = "Testby";
                click(f, "btnLagreSkytter_Click");
                Deltaker kari = w.db.getDeltaker().Single();
                Assert.Equal(klubb.Id, kari.KlubbId);
                Assert.Equal("Testby", kari.sted);

                // "Vis klasser" lists the person's class per exercise.
                OvelseDef ov = w.db.getOvelseDef().First(o => o.klasseforing);
                Klasse kl = w.db.getKlasse().First(k => k.navn == "B");
                w.db.insertOrUpdateKlasseReg(kari.Id, ov.Id, kl.Id);
                string[] shown = null;
                // Each row is read as its text and first sub-item, giving "<exercise name>:B".
                answer<SfpKlasseRegView>(v => { shown = c<ListView>(v, "listViewKlasser").Items.Cast<ListViewItem>().Select(i => i.Text + ":" + i.SubItems[1].Text).ToArray(); v.Close(); });
                click(f, "btnVisKlasser_Click");
                Assert.Equal(new[] { ov.navn + ":B" }, shown);

                // The person selected earlier is still selected and is the one deleted; the club
                // has to be selected again before its own deletion.
                click(f, "btnDeleteSkytter_Click");
                Assert.True(waitFor(() => personer.Items.Count == 0));
                Assert.Empty(w.db.getDeltaker());
                select(klubber, "Testby Skytterlag");
                click(f, "btnDelete_Click");
                Assert.True(waitFor(() => klubber.Items.Count == 0));
                Assert.Empty(w.db.getKlubb());
            }
        }
    }
}
