/*
 * Sums non-negative whole numbers typed on one line. Each edit checks the text again, so the label
 * shows the running sum and OK stays enabled only while the whole line parses.
 */
using System;
using System.Windows.Forms;

namespace SFP.GUI
{
    /// <summary>
    /// Adds up the values typed (separated by space or '+', e.g. "48 47 50") into totVal. totVal
    /// stays -1 unless the dialog ends with OK.
    /// </summary>
    public partial class SfpInputCalc : Form
    {
        public int totVal = -1;

        public SfpInputCalc()
        {
            InitializeComponent();
            // Starts disabled because the empty box is rejected by calcSum.
            this.btnOk.Enabled = false;
        }

        private bool calcSum(out int sum)
        {
            sum = 0;
            // Example: "48 + 47  50" splits into 48, 47 and 50 for a sum of 145. A single negative
            // or non-numeric token fails the whole line.
            string[] values = this.txtInput.Text.Split(new char[] { ' ', '+' }, StringSplitOptions.RemoveEmptyEntries);
            if (values.Length == 0)
            {
                return false;
            }
            foreach (string value in values)
            {
                int val;
                if (!Int32.TryParse(value, out val) || val < 0)
                {
                    return false;
                }
                sum += val;
            }
            return true;
        }

        private void txtInput_TextChanged(object sender, EventArgs e)
        {
            int sum;
            bool valid = calcSum(out sum);
            this.lblSum.Text = valid ? sum.ToString() : "-";
            this.btnOk.Enabled = valid;
        }

        private void btnOk_Click(object sender, EventArgs e)
        {
            int sum;
            // Parsed again here rather than relying on the button state, so totVal comes only from
            // valid text.
            if (calcSum(out sum))
            {
                this.totVal = sum;
                this.DialogResult = DialogResult.OK;
            }
        }
    }
}
