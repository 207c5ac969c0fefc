using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using NetworkLayer.Utilitaires;
using NetworkLayer.Utilitaires.MailClients;
using TemplateObjet;
using Xunit;

namespace NetworkLayer.Tests
{
    public class MailTests
    {
        /// <summary>
        /// A POP3 server on 127.0.0.1 holding one mail, quoted-printable unless Retr is given; it records the commands.
        /// </summary>
        private static Thread Pop3Server(TcpListener Listener, List<string> Commands, string Retr = "+OK\r\nSubject: Commande 12\r\nContent-Type: text/plain; charset=utf-8\r\nContent-Transfer-Encoding: quoted-printable\r\n\r\nR=C3=A9ception =\r\nfaite\r\n.\r\n")
        {
            Thread t = new Thread(() =>
            {
                using (TcpClient c = Listener.AcceptTcpClient())
                {
                    c.ReceiveTimeout = 5000;
                    StreamReader r = new StreamReader(c.GetStream(), Encoding.ASCII);
                    StreamWriter w = new StreamWriter(c.GetStream(), Encoding.ASCII) { NewLine = "\r\n", AutoFlush = true };
                    w.WriteLine("+OK ready");
                    string line;
                    while ((line = r.ReadLine()) != null)
                    {
                        Commands.Add(line);
                        if (line == "LIST")
                            w.Write("+OK 1 messages\r\n1 120\r\n.\r\n");
                        else if (line == "RETR 1")
                            w.Write(Retr);
                        else
                            w.WriteLine(line.StartsWith("PASS") && line != "PASS secret" ? "-ERR bad" : "+OK");
                        if (line == "QUIT") break;
                    }
                }
            });
            t.IsBackground = true;
            t.Start();
            return t;
        }

        [Fact]
        public void Pop3ClientListsRetrievesAndDeletesMails()
        {
            TcpListener listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            try
            {
                int port = ((IPEndPoint)listener.LocalEndpoint).Port;
                List<string> commands = new List<string>();
                Thread server = Pop3Server(listener, commands);
                ProgressTraitment t = new ProgressTraitment();
                Pop3MailClient client = new Pop3MailClient();

                client.Connect(t, VNWURL.FromString("pop3://shop:secret@127.0.0.1:" + port));
                Mail[] mails = client.ListMails(t);
                Assert.Single(mails);
                Assert.Equal(120, mails[0].Size);
                client.RetrieveMail(t, mails[0]);
                Assert.Equal("Commande 12", mails[0].GetHeaderValue("subject", ""));
                Assert.Equal("Réception faite", mails[0].MessageBody);
                client.Delete(t, mails[0]);
                client.Disconnect(t);
                Assert.True(server.Join(5000));
                Assert.Equal(new[] { "USER shop", "PASS secret", "LIST", "RETR 1", "DELE 1", "QUIT" }, commands.ToArray());

                Assert.Throws<ArgumentException>(() => new Pop3MailClient().Connect(t, VNWURL.FromString("imap://a@b")));
            }
            finally { listener.Stop(); }
        }

        /// <summary>A plain 7bit mail of two lines is read whole, its lines kept apart.</summary>
        [Fact]
        public void Pop3ClientReadsA7BitMailLineByLine()
        {
            TcpListener listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            try
            {
                int port = ((IPEndPoint)listener.LocalEndpoint).Port;
                Pop3Server(listener, new List<string>(), "+OK\r\nSubject: Stock\r\nContent-Transfer-Encoding: 7bit\r\n\r\nLigne 1\r\nLigne 2\r\n.\r\n");
                ProgressTraitment t = new ProgressTraitment();
                Pop3MailClient client = new Pop3MailClient();

                client.Connect(t, VNWURL.FromString("pop3://shop:secret@127.0.0.1:" + port));
                Mail[] mails = client.ListMails(t);
                client.RetrieveMail(t, mails[0]);
                Assert.Equal("Ligne 1" + Environment.NewLine + "Ligne 2", mails[0].MessageBody);
                client.Disconnect(t);
            }
            finally { listener.Stop(); }
        }
    }
}
