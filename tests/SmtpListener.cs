/*
 * Answers one SMTP conversation on the loopback address and keeps the text of its DATA section.
 * The constructor starts listening, then starts a background thread that serves a single accepted
 * client. Every command other than DATA and QUIT gets 250, and QUIT ends the thread. Received
 * joins that thread before returning Data, so callers see the whole message once the client has
 * quit.
 */
using System;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;

namespace SOLRIFEN.Tests
{
    /// <summary>A one-message SMTP listener on the loopback address, for the mail tests.</summary>
    sealed class SmtpListener : IDisposable
    {
        /// <summary>
        /// Port 0 lets the system pick a free port, which Port reads back after Start.
        /// </summary>
        readonly TcpListener listener = new TcpListener(IPAddress.Loopback, 0);
        readonly Thread thread;
        public string Data = "";
        public int Port { get { return ((IPEndPoint)listener.LocalEndpoint).Port; } }

        public SmtpListener()
        {
            listener.Start();
            // As a background thread, it does not keep the process alive if no client ever
            // connects.
            thread = new Thread(Serve) { IsBackground = true };
            thread.Start();
        }

        void Serve()
        {
            using (TcpClient c = listener.AcceptTcpClient())
            using (var reader = new StreamReader(c.GetStream(), Encoding.ASCII))
            using (var writer = new StreamWriter(c.GetStream(), Encoding.ASCII) { AutoFlush = true, NewLine = "\r\n" })
            {
                writer.WriteLine("220 localhost");
                string line;
                while ((line = reader.ReadLine()) != null)
                {
                    string verb = line.Split(' ')[0].ToUpperInvariant();
                    if (verb == "DATA")
                    {
                        writer.WriteLine("354 go on");
                        var sb = new StringBuilder();
                        // The body ends at a line that holds only a dot, and that line is not
                        // kept.
                        while ((line = reader.ReadLine()) != null && line != ".")
                            sb.AppendLine(line);
                        Data = sb.ToString();
                        writer.WriteLine("250 queued");
                    }
                    else if (verb == "QUIT")
                    {
                        writer.WriteLine("221 bye");
                        return;
                    }
                    else
                        writer.WriteLine("250 ok");
                }
            }
        }

        public string Received()
        {
            // Waits at most five seconds; if QUIT has not come by then, Data may still be empty or
            // partial.
            thread.Join(5000);
            return Data;
        }

        public void Dispose()
        {
            listener.Stop();
        }
    }
}
