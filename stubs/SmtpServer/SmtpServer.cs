// Stand-in for the outgoing mail server (SMTP relay) that the service's RepRemoteConfig names
// (SmtpHost, SmtpPort): it listens on 127.0.0.1 and keeps every message it is given, as received
// (headers and MIME body), so a test can read back what the service mailed. No relaying, no
// authentication, no TLS.
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;

namespace Stubs
{
	public class SmtpServer : IDisposable
	{
		readonly TcpListener _Listener = new TcpListener(IPAddress.Loopback, 0);
		/// <summary>The messages received, each as its DATA text (dot-unstuffed).</summary>
		public readonly List<string> Messages = new List<string>();
		/// <summary>The recipients of each message (RCPT TO), in the order of Messages.</summary>
		public readonly List<List<string>> Recipients = new List<List<string>>();

		public int Port { get { return ((IPEndPoint)_Listener.LocalEndpoint).Port; } }

		public SmtpServer()
		{
			_Listener.Start();
			Thread t = new Thread(() =>
			{
				try
				{
					while (true)
					{
						TcpClient c = _Listener.AcceptTcpClient();
						Thread s = new Thread(() => Session(c));
						s.IsBackground = true;
						s.Start();
					}
				}
				catch { }
			});
			t.IsBackground = true;
			t.Start();
		}

		void Session(TcpClient c)
		{
			using (c)
			{
				c.ReceiveTimeout = 20000;
				StreamReader r = new StreamReader(c.GetStream(), Encoding.UTF8);
				StreamWriter w = new StreamWriter(c.GetStream(), Encoding.ASCII) { NewLine = "\r\n", AutoFlush = true };
				List<string> rcpts = new List<string>();
				w.WriteLine("220 localhost SMTP stand-in");
				string line;
				while ((line = r.ReadLine()) != null)
				{
					string cmd = line.Length >= 4 ? line.Substring(0, 4).ToUpperInvariant() : line.ToUpperInvariant();
					switch (cmd)
					{
						case "EHLO":
							w.WriteLine("250-localhost");
							w.WriteLine("250 8BITMIME");
							break;
						case "HELO":
							w.WriteLine("250 localhost");
							break;
						case "MAIL":
							rcpts = new List<string>();
							w.WriteLine("250 OK");
							break;
						case "RCPT":
							rcpts.Add(line.Substring(line.IndexOf(':') + 1).Trim().Trim('<', '>'));
							w.WriteLine("250 OK");
							break;
						case "DATA":
							w.WriteLine("354 End data with <CR><LF>.<CR><LF>");
							StringBuilder data = new StringBuilder();
							string d;
							while ((d = r.ReadLine()) != null && d != ".")
								data.Append(d.StartsWith("..") ? d.Substring(1) : d).Append("\r\n");
							lock (Messages)
							{
								Messages.Add(data.ToString());
								Recipients.Add(rcpts);
								Monitor.PulseAll(Messages);
							}
							w.WriteLine("250 OK queued");
							break;
						case "QUIT":
							w.WriteLine("221 Bye");
							return;
						default:
							w.WriteLine("250 OK");
							break;
					}
				}
			}
		}

		/// <summary>Waits until Count messages have arrived (false after the timeout).</summary>
		public bool Wait(int Count, int TimeoutMs)
		{
			DateTime end = DateTime.Now.AddMilliseconds(TimeoutMs);
			lock (Messages)
			{
				while (Messages.Count < Count)
				{
					int left = (int)(end - DateTime.Now).TotalMilliseconds;
					if (left <= 0) return false;
					Monitor.Wait(Messages, left);
				}
				return true;
			}
		}

		public void Dispose() { _Listener.Stop(); }
	}
}
