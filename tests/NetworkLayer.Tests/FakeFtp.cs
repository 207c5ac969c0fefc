/*
 * Plays a minimal FTP server on a loopback port that the OS picks. A background thread accepts
 * control connections and runs each Session on its own background thread. All sessions share the
 * Files dictionary (name to content) and the Commands log, and both are locked on use, so tests
 * can seed files, read results and check which commands the client sent. A PASV opens a fresh data
 * listener, which the next RETR, STOR or LIST accepts once and then stops. A REST offset applies
 * to the next RETR or STOR only and is then reset to 0.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using NetworkLayer.Utilitaires;
using TemplateObjet;
using Xunit;

namespace NetworkLayer.Tests
{
    /// <summary>
    /// An FTP server on 127.0.0.1 (passive mode, one folder in memory), enough for FtpWebRequest.
    /// </summary>
    class FakeFtp : IDisposable
    {
        /// <summary>
        /// Port 0 lets the OS choose a free port; Port reads the chosen one back from the started
        /// listener.
        /// </summary>
        private readonly TcpListener _Listener = new TcpListener(IPAddress.Loopback, 0);
        public readonly Dictionary<string, byte[]> Files = new Dictionary<string, byte[]>();
        public readonly List<string> Commands = new List<string>();
        public int Port { get { return ((IPEndPoint)_Listener.LocalEndpoint).Port; } }

        public FakeFtp()
        {
            _Listener.Start();
            Thread t = new Thread(() =>
            {
                // Once Dispose stops the listener, AcceptTcpClient throws, and the empty catch
                // ends the accept loop quietly.
                try { while (true) { TcpClient c = _Listener.AcceptTcpClient(); Thread s = new Thread(() => Session(c)); s.IsBackground = true; s.Start(); } }
                catch { }
            });
            t.IsBackground = true;
            t.Start();
        }

        private void Session(TcpClient c)
        {
            using (c)
            {
                // With a 5 second receive timeout, a silent client makes ReadLine throw instead of
                // holding the session thread forever.
                c.ReceiveTimeout = 5000;
                StreamReader r = new StreamReader(c.GetStream(), Encoding.ASCII);
                // Replies end with "\r\n" as FTP expects, and AutoFlush sends each reply as soon
                // as it is written.
                StreamWriter w = new StreamWriter(c.GetStream(), Encoding.ASCII) { NewLine = "\r\n", AutoFlush = true };
                // Per-session state: the data listener opened by PASV and the resume offset set by
                // REST.
                TcpListener data = null;
                long rest = 0;
                w.WriteLine("220 ready");
                string line;
                while ((line = r.ReadLine()) != null)
                {
                    lock (Commands) Commands.Add(line);
                    string cmd = line.Split(' ')[0].ToUpper();
                    // The argument is everything after the first space, so "REST 30000" gives cmd
                    // "REST" and arg "30000". Stripping leading slashes makes "/stock.dat" and
                    // "stock.dat" the same key.
                    string arg = line.Length > cmd.Length ? line.Substring(cmd.Length + 1) : "";
                    string name = arg.TrimStart('/');
                    switch (cmd)
                    {
                        case "USER": w.WriteLine("331 password"); break;
                        // Only the password "pw" logs in.
                        case "PASS": w.WriteLine(arg == "pw" ? "230 logged" : "530 denied"); break;
                        case "PWD": w.WriteLine("257 \"/\""); break;
                        case "TYPE": w.WriteLine("200 ok"); break;
                        case "REST": rest = long.Parse(arg); w.WriteLine("350 rest"); break;
                        case "SIZE":
                            lock (Files) w.WriteLine(Files.ContainsKey(name) ? "213 " + Files[name].Length : "550 none");
                            break;
                        case "PASV":
                            data = new TcpListener(IPAddress.Loopback, 0);
                            data.Start();
                            int p = ((IPEndPoint)data.LocalEndpoint).Port;
                            // The port is sent as high and low bytes, as the 227 reply requires.
                            // For example, port 50000 is sent as 195,80, because 195 * 256 + 80 =
                            // 50000.
                            w.WriteLine("227 Entering Passive Mode (127,0,0,1," + (p / 256) + "," + (p % 256) + ")");
                            break;
                        case "RETR":
                            byte[] content;
                            lock (Files) content = Files[name];
                            w.WriteLine("150 sending");
                            using (TcpClient d = data.AcceptTcpClient())
                                d.GetStream().Write(content, (int)rest, content.Length - (int)rest);
                            // Stopping the data listener means each transfer needs its own PASV.
                            data.Stop(); rest = 0;
                            w.WriteLine("226 done");
                            break;
                        case "STOR":
                            w.WriteLine("150 receiving");
                            MemoryStream ms = new MemoryStream();
                            using (TcpClient d = data.AcceptTcpClient())
                                d.GetStream().CopyTo(ms);
                            data.Stop();
                            lock (Files)
                            {
                                MemoryStream whole = new MemoryStream();
                                // After a REST, the first rest bytes of the stored file are kept
                                // and the received bytes are appended. For example, 20000 bytes
                                // kept plus 30000 received make a 50000-byte file.
                                if (rest > 0) whole.Write(Files[name], 0, (int)rest);
                                ms.WriteTo(whole);
                                Files[name] = whole.ToArray();
                            }
                            rest = 0;
                            w.WriteLine("226 stored");
                            break;
                        // RNFR records the source name under the reserved key "__rnfr", which LIST
                        // skips. RNTO then moves the content to the new name and removes both the
                        // old name and the reserved key.
                        case "RNFR": lock (Files) { Files["__rnfr"] = Encoding.UTF8.GetBytes(name); } w.WriteLine("350 ok"); break;
                        case "RNTO":
                            lock (Files) { string from = Encoding.UTF8.GetString(Files["__rnfr"]); Files.Remove("__rnfr"); Files[name] = Files[from]; Files.Remove(from); }
                            w.WriteLine("250 renamed");
                            break;
                        // The folder as "ls -l" lists it (FtpClient.GetFileList), and the removal of a file.
                        case "LIST":
                            w.WriteLine("150 listing");
                            using (TcpClient d = data.AcceptTcpClient())
                            {
                                StringBuilder ls = new StringBuilder();
                                lock (Files)
                                    foreach (KeyValuePair<string, byte[]> f in Files)
                                        if (f.Key != "__rnfr")
                                            ls.Append("-rw-r--r-- 1 ftp ftp " + f.Value.Length + " Jan 01 00:00 " + f.Key + "\r\n");
                                byte[] listing = Encoding.ASCII.GetBytes(ls.ToString());
                                d.GetStream().Write(listing, 0, listing.Length);
                            }
                            data.Stop();
                            w.WriteLine("226 done");
                            break;
                        case "DELE": lock (Files) Files.Remove(name); w.WriteLine("250 deleted"); break;
                        // Returning leaves the using block, which closes the control connection.
                        case "QUIT": w.WriteLine("221 bye"); return;
                        // Any other command is simply accepted with 200.
                        default: w.WriteLine("200 ok"); break;
                    }
                }
            }
        }

        public void Dispose() { _Listener.Stop(); }
    }
}
