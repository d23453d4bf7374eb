/*
 * Loads a person and their class registrations through dbClient. Each registration becomes an
 * øvelse/klasse row, with its Id kept in the row's Tag.
 */
using System;
using System.Windows.Forms;
using SyneTro;
using WelveVio;

namespace SFP.GUI
{
    /// <summary>
    /// Read-only list of the classes a person is registered in, one row per øvelse.
    /// </summary>
    public partial class SfpKlasseRegView : Form
    {
        public static event message sendError;

        public SfpKlasseRegView(ref SfpDbWcfProxy.SfpDbWcfProxy dbClient, int deltakerId)
        {
            InitializeComponent();
            try
            {
                Deltaker delt = dbClient.getDeltakerById(deltakerId);
                // If no person is found, the designer title stays, but rows are still loaded.
                if (delt != null)
                {
                    this.Text = "Klasser - " + delt.fnavn + " " + delt.enavn;
                }

                foreach (KlasseRegView reg in dbClient.getKlasseRegViewByDeltakerId(deltakerId))
                {
                    ListViewItem item = new ListViewItem(reg.ovelse);
                    item.SubItems.Add(reg.klasse);
                    item.Tag = reg.Id;
                    this.listViewKlasser.Items.Add(item);
                }
            }
            catch (Exception ex)
            {
                // Any failure stops loading and keeps the rows added so far. It goes to sendError
                // handlers instead of leaving the constructor as an exception.
                sendError?.Invoke("SFP.GUI.SfpKlasseRegView: " + ex.ToString());
            }
        }
    }
}
