using System;
using System.Windows.Forms;
using WelveVio;

namespace SFP.GUI
{
    /// <summary>
    /// Yes/No question with a chosen default button and, if asked for, a "Ikke spør igjen" box.
    /// Any other way of closing than Ja counts as No.
    /// </summary>
    public partial class SfpMessageBox : Form
    {
        private SfpMessageBox(string text, string caption, defaultBtn btn, bool showAskAgain)
        {
            InitializeComponent();
            this.Text = caption;
            this.lblText.Text = text;
            this.chkAskAgain.Visible = showAskAgain;
            // The form grows with the text; the buttons are anchored to the bottom.
            this.ClientSize = new System.Drawing.Size(this.ClientSize.Width,
                this.lblText.Top + this.lblText.GetPreferredSize(this.lblText.MaximumSize).Height + 60);
            Button defBtn = (btn == defaultBtn.YES) ? this.btnYes : this.btnNo;
            this.AcceptButton = defBtn;
            this.ActiveControl = defBtn;
        }

        public static DialogResult Showbox(string text, string caption, defaultBtn btn)
        {
            return Showbox(text, caption, btn, false, out _);
        }

        /// <summary>
        /// askAgain is true when the user ticked "Ikke spør igjen".
        /// </summary>
        public static DialogResult Showbox(string text, string caption, defaultBtn btn, bool showAskAgain, out bool askAgain)
        {
            using (SfpMessageBox box = new SfpMessageBox(text, caption, btn, showAskAgain))
            {
                DialogResult result = box.ShowDialog();
                askAgain = box.chkAskAgain.Checked;
                return result == DialogResult.Yes ? DialogResult.Yes : DialogResult.No;
            }
        }
    }
}
