using System;
using System.Windows.Forms;

namespace SFP.GUI
{
    /// <summary>
    /// Choice of another stevne; the caller binds cmboStevne and reads its SelectedValue after OK.
    /// </summary>
    public partial class SfpSelectStevne : Form
    {
        public SfpSelectStevne()
        {
            InitializeComponent();
        }

        private void btnOk_Click(object sender, EventArgs e)
        {
            // Nothing to choose: OK does nothing.
            if (this.cmboStevne.SelectedIndex < 0)
            {
                return;
            }
            this.DialogResult = DialogResult.OK;
        }
    }
}
