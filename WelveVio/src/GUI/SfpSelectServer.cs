/*
 * Collects servers from discovery broadcasts while the dialog is open and hands back the one the
 * user picks. Load binds a UDP socket and starts an asynchronous receive. Each callback parses one
 * datagram, passes it to the UI thread and starts the next receive, so one receive is pending at a
 * time. addServer keeps out duplicate ip and port pairs, and OK accepts only a server whose
 * version equals the one given to the constructor. FormClosed sets the closed flag before closing
 * the socket, which lets the callback tell a shutdown from a real error.
 */
using System;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Windows.Forms;

namespace WelveVio.GUI
{
    /// <summary>
    /// Lists the servers heard on the discovery broadcast (Globals.BcastDstPort) and lets the user
    /// pick one. The server sends Globals.BcastCont + version + "-" + port + "-" + ip. The caller
    /// reads selectedIp and selectedPort after OK.
    /// </summary>
    public partial class SfpSelectServer : Form
    {
        /// <summary>
        /// The event is static, so handlers attached once get the errors from every instance of the
        /// dialog.
        /// </summary>
        public static event message sendError;

        public string selectedIp;
        public string selectedPort;
        private string version;
        private UdpClient udp;
        /// <summary>
        /// Written by FormClosed on the UI thread and read by the receive callback on another
        /// thread.
        /// </summary>
        private bool closed;

        public SfpSelectServer(string version)
        {
            InitializeComponent();
            this.version = version;
        }

        private void SfpSelectServer_Load(object sender, EventArgs e)
        {
            try
            {
                udp = new UdpClient();
                // The option must be set before Bind, so that binding does not fail when another
                // socket already uses the broadcast port.
                udp.Client.SetSocketOption(SocketOptionLevel.Socket, SocketOptionName.ReuseAddress, true);
                udp.Client.Bind(new IPEndPoint(IPAddress.Any, Globals.BcastDstPort));
                // The client itself is passed as state, so the callback can end the receive on it
                // and start the next one.
                udp.BeginReceive(receiveCallback, udp);
            }
            catch (Exception ex)
            {
                // After a failed bind no receive is running, so the list stays empty and the label
                // keeps its searching text.
                sendError?.Invoke("WelveVio.GUI.SfpSelectServer:Load: " + ex.ToString());
            }
        }

        private void receiveCallback(IAsyncResult ar)
        {
            try
            {
                UdpClient u = (UdpClient)ar.AsyncState;
                IPEndPoint from = new IPEndPoint(IPAddress.Any, 0);
                // EndReceive fills from with the sender, but the address shown comes from the
                // message text.
                string data = Encoding.UTF8.GetString(u.EndReceive(ar, ref from));
                if (data.StartsWith(Globals.BcastCont))
                {
                    // version-port-ip
                    string[] parts = data.Substring(Globals.BcastCont.Length).Split('-');
                    // For BcastCont followed by "2.1-9000-srv", parts holds version, port and host
                    // in that order. A version or host that contains its own hyphen gives more
                    // than three parts, and the message is dropped.
                    if (parts.Length == 3)
                    {
                        // The callback runs on a pool thread, so the list is changed on the UI
                        // thread. BeginInvoke does not wait for that, so the next receive starts
                        // at once.
                        BeginInvoke(new Action(() => addServer(parts[2], parts[1], parts[0])));
                    }
                }
                // The next receive starts only after a read succeeds; any exception above ends
                // listening for the rest of the dialog's life.
                u.BeginReceive(receiveCallback, u);
            }
            catch (Exception ex)
            {
                // Closing the dialog ends the pending receive with an error.
                if (!closed)
                    sendError?.Invoke("WelveVio.GUI.SfpSelectServer:receiveCallback: " + ex.ToString());
            }
        }

        private void addServer(string ip, string port, string ver)
        {
            foreach (ListViewItem i in lvServer.Items)
            {
                // A server that repeats its broadcast is matched on ip and port and is not added
                // again, even if it now reports another version.
                if (i.Text == ip && i.SubItems[1].Text == port)
                {
                    return;
                }
            }
            ListViewItem item = new ListViewItem(new string[] { ip, port, ver });
            lvServer.Items.Add(item);
            // Selecting the first server lets OK or Enter accept it without a click.
            if (lvServer.Items.Count == 1)
            {
                item.Selected = true;
            }
            lblInfo.Text = "Funnet " + lvServer.Items.Count.ToString() + " server(e).";
        }

        private void btnOk_Click(object sender, EventArgs e)
        {
            if (lvServer.SelectedItems.Count == 0)
            {
                MessageBox.Show("Velg en server i listen.");
                return;
            }
            ListViewItem item = lvServer.SelectedItems[0];
            // The versions are compared as exact text, so they must match character for character.
            if (item.SubItems[2].Text != version)
            {
                MessageBox.Show("Serveren har versjon " + item.SubItems[2].Text + ", dette programmet har versjon " + version + ".\r\nVelg en server med samme versjon.");
                return;
            }
            selectedIp = item.Text;
            selectedPort = item.SubItems[1].Text;
            // When the dialog is shown modally, setting DialogResult closes it, which runs
            // FormClosed and releases the socket.
            this.DialogResult = DialogResult.OK;
        }

        private void SfpSelectServer_FormClosed(object sender, FormClosedEventArgs e)
        {
            closed = true;
            // The null check covers a Load that failed before the client was created.
            udp?.Close();
        }
    }
}
