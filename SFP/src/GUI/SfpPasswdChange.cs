using System;
using System.Linq;
using System.Windows.Forms;

namespace SFP.GUI
{
    /// <summary>
    /// New password typed twice. OK only closes the dialog when both are equal and follow the
    /// password rule (at least 8 characters with letters and digits); the caller reads txtPasswd1.
    /// </summary>
    public partial class SfpPasswdChange : Form
    {
        public SfpPasswdChange()
        {
            InitializeComponent();
        }

        private void chkShowPwd_CheckedChanged(object sender, EventArgs e)
        {
            this.txtPasswd1.UseSystemPasswordChar = !this.chkShowPwd.Checked;
            this.txtPasswd2.UseSystemPasswordChar = !this.chkShowPwd.Checked;
        }

        private void btnOk_Click(object sender, EventArgs e)
        {
            if (!this.txtPasswd1.Text.Equals(this.txtPasswd2.Text))
            {
                MessageBox.Show("Passordene er ikke like.");
                return;
            }

            if (this.txtPasswd1.Text.Length < 8)
            {
                MessageBox.Show("Passordet må være minimum 8 tegn.");
                return;
            }

            if (!this.txtPasswd1.Text.Any(Char.IsLetter) || !this.txtPasswd1.Text.Any(Char.IsDigit))
            {
                MessageBox.Show("Passordet må inneholde tall og bokstaver.");
                return;
            }

            this.DialogResult = DialogResult.OK;
        }
    }
}
