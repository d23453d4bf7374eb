/*
 * Serves SMTP on a loopback port from one background thread that handles one connection at a time,
 * reading commands line by line. EHLO advertises PLAIN and LOGIN. AUTH checks the single user and
 * password given to the constructor. DATA collects lines up to a lone dot into Messages, QUIT ends
 * the session, and any other command gets 250. Dispose stops the listener, which makes the pending
 * accept throw and ends the thread.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;

namespace ServicesTests
{
    /// <summary>
    /// Test helper: a minimal SMTP server on loopback that accepts AUTH PLAIN/LOGIN for one user and
    /// keeps the DATA of every message it receives.
    /// </summary>
    public sealed class SmtpServer : IDisposable
    {
        /// <summary>
        /// Each entry is the message text in ASCII, with CRLF line ends and the dot-stuffing
        /// removed. Writes take the lock.
        /// </summary>
        public readonly List<byte[]> Messages = new List<byte[]>();
        private readonly TcpListener listener;
        private readonly string user, password;

        public SmtpServer(int port, string user, string password)
        {
            this.user = user;
            this.password = password;
            listener = new TcpListener(IPAddress.Loopback, port);
            listener.Start();
            // Sessions run one after another on this thread, so a second client waits until the
            // first disconnects. The SocketException from a stopped listener ends the loop.
            new Thread(() => { try { while (true) session(listener.AcceptTcpClient()); } catch (SocketException) { } }) { IsBackground = true }.Start();
        }

        private void session(TcpClient client)
        {
            using (client)
            using (StreamReader reader = new StreamReader(client.GetStream(), Encoding.ASCII))
            using (StreamWriter writer = new StreamWriter(client.GetStream(), Encoding.ASCII) { NewLine = "\r\n", AutoFlush = true })
            {
                writer.WriteLine("220 localhost ESMTP");
                string line;
                while ((line = reader.ReadLine()) != null)
                {
                    string cmd = line.Split(' ')[0].ToUpperInvariant();
                    if (cmd == "EHLO")
                        writer.Write("250-localhost\r\n250 AUTH PLAIN LOGIN\r\n");
                    else if (cmd == "AUTH")
                        writer.WriteLine(authenticate(line, reader, writer) ? "235 2.7.0 Authentication successful" : "535 5.7.8 Authentication failed");
                    else if (cmd == "DATA")
                    {
                        writer.WriteLine("354 End data with <CR><LF>.<CR><LF>");
                        StringBuilder data = new StringBuilder();
                        // A line starting with a dot had one dot added by the sender, so one is
                        // stripped; for example, "..x" is stored as ".x".
                        while ((line = reader.ReadLine()) != ".")
                            data.Append(line.StartsWith(".") ? line.Substring(1) : line).Append("\r\n");
                        lock (Messages)
                            Messages.Add(Encoding.ASCII.GetBytes(data.ToString()));
                        writer.WriteLine("250 OK");
                    }
                    else if (cmd == "QUIT")
                    {
                        writer.WriteLine("221 Bye");
                        return;
                    }
                    else
                        writer.WriteLine("250 OK");
                }
            }
        }

        private bool authenticate(string line, StreamReader reader, StreamWriter writer)
        {
            string[] parts = line.Split(' ');
            if (parts[1].ToUpperInvariant() == "PLAIN")
            {
                // PLAIN carries three NUL-separated fields, and entries 1 and 2 are compared with
                // user and password. The encoded value is taken from the AUTH line if present,
                // otherwise requested with an empty 334 challenge.
                string[] plain = Encoding.UTF8.GetString(Convert.FromBase64String(parts.Length > 2 ? parts[2] : ask(reader, writer, ""))).Split('\0');
                return plain[1] == user && plain[2] == password;
            }
            // LOGIN: the user name may come on the AUTH line; otherwise it is requested with a 334
            // challenge. The password is always requested the same way, and both are read as
            // base64.
            string name = parts.Length > 2 ? Encoding.UTF8.GetString(Convert.FromBase64String(parts[2])) : decode(ask(reader, writer, "VXNlcm5hbWU6"));
            return name == user && decode(ask(reader, writer, "UGFzc3dvcmQ6")) == password;
        }

        private static string ask(StreamReader reader, StreamWriter writer, string challenge)
        {
            writer.WriteLine("334 " + challenge);
            return reader.ReadLine();
        }

        private static string decode(string base64)
        {
            return Encoding.UTF8.GetString(Convert.FromBase64String(base64));
        }

        public void Dispose()
        {
            listener.Stop();
        }
    }
}
