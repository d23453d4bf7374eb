/*
 * Fills a read-only details list with one row per connected client: a type label, the IP address
 * and the port. The constructor does all the work, so the list is a snapshot of the collection
 * passed in and does not change afterwards.
 */
using System;
using System.Windows.Forms;
using System.Collections.Generic;
using SyraDor;
using WelveVio;

namespace SFP.GUI
{
    public class SfpConnectedClients : Form
    {
        private System.ComponentModel.IContainer components = null;
        private ListView lstView;
        private ColumnHeader icon;
        private ColumnHeader ipaddr;
        private ColumnHeader port;
        //--------------------------------------------------------------------
        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="clients">Connected clients to show in the list view</param>
        public SfpConnectedClients(List<RemClientConnection> clients)
        {
            this.InitializeComponent();

            // clients must not be null; an empty list leaves the view empty.
            foreach (RemClientConnection conn in clients)
            {
                // Stays empty for a client type that none of the branches below match, which
                // leaves that row's Type column blank.
                string typeName = string.Empty;
                if (conn.client == clientType.inrx)
                {
                    typeName = "inrX";
                }
                else if (conn.client == clientType.megalink)
                {
                    typeName = "Megalink";
                }
                else if (conn.client == clientType.sius)
                {
                    typeName = "SIUS";
                }
                else if (conn.client == clientType.sport)
                {
                    typeName = "Resultat";
                }
 
                // The label fills the first column, headed Type; the subitems follow in column
                // order, IP address first and then port.
                ListViewItem li = new ListViewItem(typeName);
                // The connection marked current is set apart with the system control color.
                if (conn.current)
                {
                    li.BackColor = System.Drawing.SystemColors.Control;
                }
                li.SubItems.Add(conn.ipAddress);
                li.SubItems.Add(conn.port);
                this.lstView.Items.Add(li);
            }
        }
        //--------------------------------------------------------------------
        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }
        //--------------------------------------------------------------------
        private void InitializeComponent()
        {
            this.lstView = new ListView();
            this.icon = new ColumnHeader();
            this.ipaddr = new ColumnHeader();
            this.port = new ColumnHeader();
            this.SuspendLayout();
            // 
            // lstView
            // 
            this.lstView.Columns.AddRange(new ColumnHeader[] {
            this.icon,
            this.ipaddr,
            this.port});
            this.lstView.Dock = DockStyle.Fill;
            this.lstView.FullRowSelect = true;
            this.lstView.HeaderStyle = ColumnHeaderStyle.Nonclickable;
            this.lstView.HideSelection = false;
            this.lstView.Location = new System.Drawing.Point(0, 0);
            this.lstView.MultiSelect = false;
            this.lstView.Name = "lstView";
            this.lstView.Size = new System.Drawing.Size(253, 172);
            this.lstView.TabIndex = 0;
            this.lstView.TabStop = false;
            this.lstView.UseCompatibleStateImageBehavior = false;
            this.lstView.View = View.Details;
            // 
            // icon
            // 
            this.icon.Text = "Type";
            this.icon.Width = 70;
            // 
            // ipaddr
            // 
            this.ipaddr.Text = "IP adresse";
            this.ipaddr.Width = 100;
            // 
            // port
            // 
            this.port.Text = "Port";
            this.port.Width = 70;
            // 
            // SfpConnectedClients
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(253, 172);
            this.Controls.Add(this.lstView);
            this.FormBorderStyle = FormBorderStyle.FixedToolWindow;
            this.MaximizeBox = false;
            this.Name = "SfpConnectedClients";
            this.Text = "inrX :: Klienter";
            this.ResumeLayout(false);
        }
    }
}
