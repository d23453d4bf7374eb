using System;
using System.Windows.Forms;

namespace SFP.GUI
{
    /// <summary>
    /// Choice of a free target number; the caller fills cmboSkiveNr and reads its text after OK.
    /// </summary>
    public partial class SfpSelectSkive : Form
    {
        public SfpSelectSkive()
        {
            InitializeComponent();
        }

        private void btnOk_Click(object sender, EventArgs e)
        {
            // Nothing to choose: OK does nothing.
            if (this.cmboSkiveNr.SelectedIndex < 0)
            {
                return;
            }
            this.DialogResult = DialogResult.OK;
        }
    }
}
