using System;
using System.Text;
using System.Windows.Forms;
using AlleRex.SA2;
using GardaBex.Pelnetia.Entities.DataTransferObjects;
using GardaBex.Pelnetia.Entities.SA2;
using TelleBex;
using WelveVio;

namespace SFP.GUI
{
    /// <summary>
    /// PELNETIA person search: a person is looked up by PELNETIA-Id, SA2-Id or NIF-nr (in that
    /// order) together with the person's club. Chosen hits are imported into the local clubs and
    /// persons with their class registrations. Needs the PELNETIA service (service level bit 4).
    /// </summary>
    public partial class SfpNifSearch : SfpBaseForm
    {
        private SfpDbWcfProxy.SfpDbWcfProxy dbClient;
        private Config appConfig;

        /// <summary>
        /// One hit: the person and the club (null when PELNETIA did not give it).
        /// </summary>
        private class SearchHit
        {
            public PersonDTO person;
            public Organization org;
        }

        public SfpNifSearch(ref SfpDbWcfProxy.SfpDbWcfProxy dbClient, ref Config appConfig)
        {
            InitializeComponent();
            this.dbClient = dbClient;
            this.appConfig = appConfig;
        }

        private bool serviceActive()
        {
            if ((appConfig.Live.ServiceLevel & 4) != 4)
            {
                MessageBox.Show("PELNETIA personsøk krever abonnement på PELNETIA-tjenesten.");
                return false;
            }
            return true;
        }

        private void search()
        {
            try
            {
                string text = this.txtSearch.Text.Trim();
                if (text.Length < Globals.NifSearchMinChar)
                {
                    MessageBox.Show("Skriv minst " + Globals.NifSearchMinChar.ToString() + " tegn.");
                    return;
                }
                if (!serviceActive())
                {
                    return;
                }

                Cursor.Current = Cursors.WaitCursor;
                PelnetiaSA2 ns = new PelnetiaSA2(ref dbClient);
                PersonDTO person;
                string message;
                if (!ns.getPelnetiaPerson(text, text, text, pelnetiaId, password, out person, out message) || person == null)
                {
                    Cursor.Current = Cursors.Default;
                    MessageBox.Show("Fant ingen person hos PELNETIA.\r\n" + message);
                    return;
                }

                SearchHit hit = new SearchHit();
                hit.person = person;
                if (!String.IsNullOrEmpty(person.organizationId))
                {
                    Organization org;
                    if (new GardaBex.Pelnetia.Client().GetOrganization(pelnetiaId, password, person.organizationId, out org, out message))
                    {
                        hit.org = org;
                    }
                }
                Cursor.Current = Cursors.Default;
                addHit(hit);
            }
            catch (Exception ex)
            {
                Cursor.Current = Cursors.Default;
                errorLog(ex.ToString());
            }
        }

        private void addHit(SearchHit hit)
        {
            // A person found again replaces the earlier row.
            foreach (ListViewItem old in this.listViewResult.Items)
            {
                if (((SearchHit)old.Tag).person.id == hit.person.id)
                {
                    this.listViewResult.Items.Remove(old);
                    break;
                }
            }
            ListViewItem item = new ListViewItem(hit.person.firstName + " " + hit.person.lastName);
            item.SubItems.Add(hit.person.birthDate.ToString("dd.MM.yyyy"));
            item.SubItems.Add(hit.org != null ? hit.org.organizationName : string.Empty);
            item.SubItems.Add(hit.person.rubicPersonId);
            item.SubItems.Add(hit.person.niF_PersonId.HasValue ? hit.person.niF_PersonId.Value.ToString() : string.Empty);
            item.SubItems.Add(hit.person.email);
            item.Tag = hit;
            this.listViewResult.Items.Add(item);
            item.Selected = true;
        }

        private void btnSearch_Click(object sender, EventArgs e)
        {
            search();
        }

        private void txtSearch_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Enter)
            {
                e.SuppressKeyPress = true;
                search();
            }
        }

        private void btnImport_Click(object sender, EventArgs e)
        {
            try
            {
                if (this.listViewResult.SelectedItems.Count == 0 || !serviceActive())
                {
                    return;
                }

                Cursor.Current = Cursors.WaitCursor;
                PelnetiaSA2 ns = new PelnetiaSA2(ref dbClient);
                StringBuilder log = new StringBuilder();
                foreach (ListViewItem item in this.listViewResult.SelectedItems)
                {
                    SearchHit hit = (SearchHit)item.Tag;
                    if (hit.org == null)
                    {
                        log.AppendLine(item.Text + ": klubben ble ikke funnet hos PELNETIA.");
                        continue;
                    }
                    int klubbId;
                    string klubbName;
                    // A club is only added when its krets exists locally.
                    if (!ns.addOrUpdateKlubb(hit.org, out klubbId, out klubbName))
                    {
                        log.AppendLine(item.Text + ": klubben " + hit.org.organizationName + " kunne ikke legges til. Oppdater Kretser, Klubber og Personer først.");
                        continue;
                    }
                    int deltakerId;
                    string deltakerName;
                    if (!ns.addOrUpdateDeltaker(hit.person, klubbId, out deltakerId, out deltakerName))
                    {
                        log.AppendLine(item.Text + ": personen kunne ikke legges til.");
                        continue;
                    }
                    ns.updateKlasseReg(hit.person);
                    log.AppendLine(deltakerName + " (" + klubbName + ") er importert.");
                }
                // The club and person views read their lists again.
                dbClient.NotifyImport(-1);
                Cursor.Current = Cursors.Default;
                MessageBox.Show(log.ToString(), "Importer fra PELNETIA");
            }
            catch (Exception ex)
            {
                Cursor.Current = Cursors.Default;
                errorLog(ex.ToString());
            }
        }

        private void btnClear_Click(object sender, EventArgs e)
        {
            this.listViewResult.Items.Clear();
        }
    }
}
