/*
 * Loads every hovedøvelse and prize rule from the database client into two drop-down lists when
 * the dialog is built. It keeps the full Premiering objects so that OK can copy the chosen rule's
 * values. btnOk_Click looks up the selected Id, fills a new premStView with the hovedøvelse id and
 * shown name plus four fields of the rule, and closes with OK. Exceptions in either step go out as
 * text through the static sendError event.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;
using SyneTro;
using WelveVio;

namespace SFP.GUI
{
    /// <summary>
    /// Choice of a hovedøvelse and a prize rule for a stevne. After OK, premStView holds the rule's
    /// values and the hovedøvelse; nothing is saved here.
    /// </summary>
    public partial class SfpSelectPremiering : Form
    {
        /// <summary>
        /// Static, so a subscriber receives the errors of every instance; the ?.Invoke calls make
        /// subscribing optional.
        /// </summary>
        public static event message sendError;

        /// <summary>
        /// Stays null until OK succeeds, so a caller should read it only after the dialog returned
        /// OK.
        /// </summary>
        public PremieringStevneView premStView;
        private List<Premiering> premieringer = new List<Premiering>();
        private BindingList<NVP> hovedOvelseList = new BindingList<NVP>();
        private BindingList<NVP> premieringList = new BindingList<NVP>();

        public SfpSelectPremiering(ref SfpDbWcfProxy.SfpDbWcfProxy dbClient)
        {
            InitializeComponent();
            try
            {
                foreach (HovedOvelse ho in dbClient.getHovedOvelse())
                {
                    hovedOvelseList.Add(new NVP(ho.Id, ho.navn));
                }
                // The whole objects are kept because btnOk_Click needs premietype, premiestart,
                // premieandel and premiebestem of the chosen rule; a null reply becomes an empty
                // list.
                premieringer = dbClient.getPremiering() ?? new List<Premiering>();
                foreach (Premiering prem in premieringer)
                {
                    premieringList.Add(new NVP(prem.Id, prem.navn));
                }
                // SelectedValue then yields NVP.Value, which btnOk_Click unboxes as an int Id.
                this.cmboHovedOvelse.DisplayMember = "Name";
                this.cmboHovedOvelse.ValueMember = "Value";
                this.cmboHovedOvelse.DataSource = hovedOvelseList;
                this.cmboPremiering.DisplayMember = "Name";
                this.cmboPremiering.ValueMember = "Value";
                this.cmboPremiering.DataSource = premieringList;
            }
            catch (Exception ex)
            {
                sendError?.Invoke("SFP.GUI.SfpSelectPremiering: " + ex.ToString());
            }
        }

        private void btnOk_Click(object sender, EventArgs e)
        {
            try
            {
                // With an empty list nothing is selected; returning leaves the dialog open with no
                // DialogResult.
                if (this.cmboHovedOvelse.SelectedValue == null || this.cmboPremiering.SelectedValue == null)
                {
                    return;
                }
                // First takes the rule whose Id matches the selected value; the cast needs NVP's
                // Value to hold an int.
                Premiering prem = premieringer.First(p => p.Id == (int)this.cmboPremiering.SelectedValue);
                premStView = new PremieringStevneView();
                premStView.hovedOvelseId = (int)this.cmboHovedOvelse.SelectedValue;
                // The combo's shown text is the hovedøvelse name, so the caller need not look it
                // up.
                premStView.hovedOvelseNavn = this.cmboHovedOvelse.Text;
                premStView.premietype = prem.premietype;
                premStView.premiestart = prem.premiestart;
                premStView.premieandel = prem.premieandel;
                premStView.premiebestem = prem.premiebestem;
                // Reached only after premStView is filled; setting DialogResult closes the modal
                // dialog.
                this.DialogResult = DialogResult.OK;
            }
            catch (Exception ex)
            {
                sendError?.Invoke("SFP.GUI.SfpSelectPremiering:btnOk_Click: " + ex.ToString());
            }
        }
    }
}
