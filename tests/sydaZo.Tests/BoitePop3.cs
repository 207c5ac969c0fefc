/*
 * A POP3 server on the loopback interface. The constructor starts listening and starts a
 * background thread that accepts clients one after another. Depose fills Messages, and the thread
 * answers LIST, RETR and DELE from that list under a lock on Messages, which it shares with
 * Depose. Every command line received is also kept in Commandes. Deletions take effect only at
 * QUIT. Dispose stops the listener, and the exceptions this raises in the accept loop are caught
 * so the thread returns.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;

namespace sydaZo.Tests
{
	/// <summary>
	/// A POP3 mailbox on 127.0.0.1 for the tests (as tests/NetworkLayer.Tests does): it serves the
	/// messages put in it, one connection at a time, forgets those deleted by DELE at QUIT and
	/// records the commands it received.
	/// </summary>
	public sealed class BoitePop3 : IDisposable
	{
		/// <summary>
		/// Port 0 lets the system pick a free port, which Port reads back once Start has run.
		/// </summary>
		readonly TcpListener _Listener = new TcpListener(IPAddress.Loopback, 0);
		readonly Thread _Thread;
		public readonly List<string> Messages = new List<string>();
		public readonly List<string> Commandes = new List<string>();

		public int Port { get { return ((IPEndPoint)_Listener.LocalEndpoint).Port; } }

		public BoitePop3()
		{
			_Listener.Start();
			_Thread = new Thread(Servir) { IsBackground = true };
			_Thread.Start();
		}

		/// <summary>A mail from the web site whose body is the SOAP message.</summary>
		public void Depose(string Sujet, string Corps)
		{
			lock (Messages)
				Messages.Add("From: \"Site web\" <site@exemple.fr>\r\nSubject: " + Sujet + "\r\nContent-Type: text/xml; charset=utf-8\r\n\r\n" + Corps.Replace("\r\n", "\n").Replace("\n", "\r\n"));
		}

		void Servir()
		{
			try
			{
				while (true)
					using (TcpClient c = _Listener.AcceptTcpClient())
					{
						StreamReader r = new StreamReader(c.GetStream(), Encoding.UTF8);
						// AutoFlush sends each reply at once, and UTF8Encoding(false) writes no
						// byte-order mark before the greeting.
						StreamWriter w = new StreamWriter(c.GetStream(), new UTF8Encoding(false)) { NewLine = "\r\n", AutoFlush = true };
						List<int> Effaces = new List<int>();
						w.WriteLine("+OK pret");
						string line;
						while ((line = r.ReadLine()) != null)
						{
							lock (Messages)
							{
								Commandes.Add(line);
								if (line == "LIST")
								{
									StringBuilder sb = new StringBuilder("+OK\r\n");
									for (int i = 0; i < Messages.Count; i++)
										sb.AppendFormat("{0} {1}\r\n", i + 1, Encoding.UTF8.GetByteCount(Messages[i]));
									w.Write(sb.Append(".\r\n").ToString());
								}
								else if (line.StartsWith("RETR "))
								{
									// Message numbers are 1-based, as LIST gives them, so "RETR 1"
									// serves Messages[0].
									string m = Messages[int.Parse(line.Substring(5)) - 1];
									StringBuilder sb = new StringBuilder("+OK\r\n");
									// Dot-stuffing: a line starting with "." gets a second dot so
									// the client does not take it for the closing ".".
									foreach (string l in m.Split(new[] { "\r\n" }, StringSplitOptions.None))
										sb.Append(l.StartsWith(".") ? "." + l : l).Append("\r\n");
									w.Write(sb.Append(".\r\n").ToString());
								}
								else if (line.StartsWith("DELE "))
								{
									Effaces.Add(int.Parse(line.Substring(5)) - 1);
									w.WriteLine("+OK");
								}
								else
									w.WriteLine("+OK");
								if (line == "QUIT")
								{
									// Removing from the highest index down keeps the lower indices
									// valid: DELE 1 and DELE 3 remove index 2, then index 0.
									Effaces.Sort();
									for (int i = Effaces.Count - 1; i >= 0; i--)
										Messages.RemoveAt(Effaces[i]);
									break;
								}
							}
						}
					}
			}
			catch (SocketException) { }
			catch (ObjectDisposedException) { }
			catch (InvalidOperationException) { }
		}

		public void Dispose()
		{
			_Listener.Stop();
		}
	}
}
