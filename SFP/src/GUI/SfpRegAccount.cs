using System;
using System.Linq;
using System.Windows.Forms;

namespace SFP.GUI
{
    /// <summary>
    /// New account for a club. The club's PELNETIA-Id is verified against PELNETIA, which gives the
    /// club's name, sa2 id and NIF id. Opprett only closes with OK when the id is verified and the
    /// password and e-mail are valid; the caller then reads the underscore fields.
    /// </summary>
    public partial class SfpRegAccount : Form
    {
        public string _pelnetiaId;
        public string _password;
        public string _sa2Id;
        public string _nifId;
        public string _name;
        public string _email;
        public bool _verified;

        public SfpRegAccount()
        {
            InitializeComponent();
            this._pelnetiaId = string.Empty;
            this._password = string.Empty;
            this._sa2Id = string.Empty;
            this._nifId = string.Empty;
            this._name = string.Empty;
            this._email = string.Empty;
            this._verified = false;
        }

        private void txtPelnetiaId_TextChanged(object sender, EventArgs e)
        {
            // A changed id must be verified again.
            this._verified = false;
            this.lblKlubb.Text = string.Empty;
        }

        private void btnVerify_Click(object sender, EventArgs e)
        {
            if (string.IsNullOrWhiteSpace(this.txtPelnetiaId.Text))
            {
                return;
            }

            Cursor.Current = Cursors.WaitCursor;
            GardaBex.Pelnetia.Entities.SA2.Organization org;
            string message;
            bool found = new GardaBex.Pelnetia.Client().GetOrganizationAuthByRubicId(this.txtPelnetiaId.Text.Trim(), out org, out message);
            Cursor.Current = Cursors.Default;
            if (!found || org == null)
            {
                MessageBox.Show("Fant ikke klubben hos PELNETIA.\r\n" + message);
                return;
            }

            this._pelnetiaId = this.txtPelnetiaId.Text.Trim();
            this._sa2Id = org.id;
            this._nifId = org.niF_OrganizationId.ToString();
            this._name = org.organizationName;
            this.lblKlubb.Text = org.organizationName;
            if (string.IsNullOrEmpty(this.txtEmail.Text) && !string.IsNullOrEmpty(org.email))
            {
                this.txtEmail.Text = org.email.Trim();
            }
            this._verified = true;
        }

        private void chkShowPwd_CheckedChanged(object sender, EventArgs e)
        {
            this.txtPassword1.UseSystemPasswordChar = !this.chkShowPwd.Checked;
            this.txtPassword2.UseSystemPasswordChar = !this.chkShowPwd.Checked;
        }

        private void btnCreate_Click(object sender, EventArgs e)
        {
            if (!this._verified)
            {
                MessageBox.Show("Verifiser PELNETIA-Id for klubben først.");
                return;
            }

            if (!this.txtPassword1.Text.Equals(this.txtPassword2.Text))
            {
                MessageBox.Show("Passordene er ikke like.");
                return;
            }

            if (this.txtPassword1.Text.Length < 8)
            {
                MessageBox.Show("Passordet må være minimum 8 tegn.");
                return;
            }

            if (!this.txtPassword1.Text.Any(Char.IsLetter) || !this.txtPassword1.Text.Any(Char.IsDigit))
            {
                MessageBox.Show("Passordet må inneholde tall og bokstaver.");
                return;
            }

            if (!this.txtEmail.Text.Contains("@"))
            {
                MessageBox.Show("Oppgi en gyldig e-postadresse.");
                return;
            }

            this._password = this.txtPassword1.Text;
            this._email = this.txtEmail.Text.Trim();
            this.DialogResult = DialogResult.OK;
        }
    }
}
