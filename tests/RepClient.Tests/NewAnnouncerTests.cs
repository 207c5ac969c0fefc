using System;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using logger;
using RepClient;
using Xunit;

namespace RepClient.Tests
{
    public class NewAnnouncerTests
    {
        /// <summary>
        /// A service's announcer answers an ASK sent to the announce ports of 127.0.0.1, and a
        /// client's announcer that receives this ANSWER reports the service with its sender address.
        /// </summary>
        [Fact]
        public void ServiceIsDiscoveredOverLoopback()
        {
            RepConfig conf = new RepConfig();
            conf.HostName = "announced-host";
            conf.ListenAddress = "127.0.0.1";
            conf.ListenPort = 2345;
            NewAnnouncer service = new NewAnnouncer(new VLogger());
            NewAnnouncer client = new NewAnnouncer(new VLogger());
            Announce found = null;
            ManualResetEvent discovered = new ManualResetEvent(false);
            client.ServiceDiscovered += delegate(NewAnnouncer Source, Announce RepFound)
            {
                // The answer is sent to every announce port: the IPv6 sockets get it too, mapped
                if (RepFound.Hostname == "announced-host" && !RepFound.SentInIPv6) { found = RepFound; discovered.Set(); }
            };
            service.AddService(null, conf);
            service.Start();
            client.Start();
            using (UdpClient asker = new UdpClient(new IPEndPoint(IPAddress.Loopback, 0)))
            {
                try
                {
                    int myPort = ((IPEndPoint)asker.Client.LocalEndPoint).Port;
                    byte[] ask = Encoding.ASCII.GetBytes("ASK " + Announce.announce + ":" + myPort);
                    for (int p = 1000; p < 1100; p++)
                        asker.Send(ask, ask.Length, new IPEndPoint(IPAddress.Loopback, p));

                    asker.Client.ReceiveTimeout = 5000;
                    byte[] answer;
                    IPEndPoint from = null;
                    do
                        answer = asker.Receive(ref from);
                    while (!Encoding.UTF8.GetString(answer).Contains("announced-host"));
                    Assert.StartsWith("ANSWER ", Encoding.UTF8.GetString(answer));

                    for (int p = 1000; p < 1100; p++)
                        asker.Send(answer, answer.Length, new IPEndPoint(IPAddress.Loopback, p));
                    Assert.True(discovered.WaitOne(5000), "no ServiceDiscovered");
                }
                finally
                {
                    service.Stop();
                    client.Stop();
                }
            }
            Assert.Equal(2345, found.Port);
            Assert.Equal("127.0.0.1", found.SenderIP);
            Assert.Equal("127.0.0.1", found.ServiceIPs);
            Assert.True(found.IsLoopback);
            Assert.Equal("127.0.0.1:2345", found.GetHostsList());
        }
    }
}
