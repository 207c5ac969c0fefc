/*
 * Drives VNWClient against TestDaemon over loopback sockets, with RawPeer where the exact wire
 * text matters. The tests cover query and response matching, the codes for unknown commands and
 * for too many of them, and zipped and encrypted packets under DES, DES3 and AES. They also cover
 * the optional packet counter and delivery of notices and broadcasts to the right clients.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Threading;
using NetworkLayer.Comm;
using Xunit;

namespace NetworkLayer.Tests
{
    /// <summary>
    /// Client and daemon talking over real sockets on 127.0.0.1.
    /// </summary>
    public class LinkTests
    {
        /// <summary>
        /// Answers with code 250 and the received data, and copies the Crypted and GZipped flags of
        /// the query, so the reply travels in the same form as the query did.
        /// </summary>
        private static VNWPacket Echo(VNWSlot Slot, VNWPacket Received)
        {
            VNWPacket r = VNWPacket.BuildResponse(Received, 250, Received.Data);
            r.SetEncryption(Received.Properties.HasFlag(VNWPacketProperties.Crypted) ? VNWCrypting.Always : VNWCrypting.Never);
            r.SetZipping(Received.Properties.HasFlag(VNWPacketProperties.GZipped) ? VNWZipping.Always : VNWZipping.Never);
            return r;
        }

        [Fact]
        public void QueryGetsItsResponseAndUnknownCommandsItsCode()
        {
            using (TestDaemon daemon = new TestDaemon(new Query("echo", Echo)))
            {
                VNWClient client = daemon.Connect();
                try
                {
                    // The data holds a CRLF and a non-ASCII character, and both must come back
                    // unchanged. The query is sent as "ECHO" to a query registered as "echo", and
                    // it is still answered.
                    VNWPacket r = client.SendQuery(VNWPacket.BuildQuery("ECHO", "ligne 1\r\nligne 2 é"), 5000);
                    Assert.Equal(VNWTypePacket.Response, r.Type);
                    Assert.Equal(250, r.iResponse);
                    Assert.Equal("ligne 1\r\nligne 2 é", r.Data);

                    r = client.SendQuery(VNWPacket.BuildQuery("nothere", "x"), 5000);
                    // An unregistered command is answered with 400 plus the UnknowedCmd value
                    // instead of an exception.
                    Assert.Equal(400 + (int)VNWDaemonAction.UnknowedCmd, r.iResponse);

                    // Traffic counted on the loopback collector adds up in the daemon's totals
                    // (received lines are counted before they are answered)
                    Assert.Equal(2, daemon.MainStats.Receive.Qty.TotalValue);
                    // All traffic here goes over loopback, so the loopback collector's received
                    // volume must equal the daemon's main total.
                    Assert.Equal(daemon.MainStats.Receive.Volume.TotalValue, daemon.GetStatAppropriateCollector(VNWTypeNetPath.LoopBack).Receive.Volume.TotalValue);
                    Assert.True(daemon.MainStats.Receive.Volume.TotalValue > 0);
                }
                finally { client.Close(); }
            }
        }

        [Fact]
        public void TooManyBadCommandsDisconnectTheClient()
        {
            using (TestDaemon daemon = new TestDaemon())
            using (RawPeer peer = new RawPeer(daemon.Port))
            {
                // Three unknown lines in a row: the first two get 401, the third gets 405
                // TooBadMsgNumber, and the daemon then closes the link, so the next ReadLine
                // returns null.
                peer.Send("a\r\nb\r\nc\r\n");
                Assert.Equal("=401 - UnknowedCmd", peer.ReadLine());
                Assert.Equal("=401 - UnknowedCmd", peer.ReadLine());
                Assert.Equal("=405 - TooBadMsgNumber", peer.ReadLine());
                Assert.Null(peer.ReadLine());
            }
        }

        [Theory]
        [InlineData(VNWCryptingMethod.DES)]
        [InlineData(VNWCryptingMethod.DES3)]
        [InlineData(VNWCryptingMethod.AES)]
        public void ZippedAndCryptedPacketsCrossTheLink(VNWCryptingMethod Method)
        {
            List<VNWPacketProperties> seen = new List<VNWPacketProperties>();
            using (TestDaemon daemon = new TestDaemon(new Query("echo", (s, p) => { seen.Add(p.Properties); return Echo(s, p); })))
            {
                VNWClient client = daemon.Connect();
                try
                {
                    // WaitSlot(0) returns the daemon-side slot of the first connection. Both ends
                    // must share the method and key before a crypted packet is sent, so the client
                    // generates the key and the slot receives it.
                    VNWSlot slot = daemon.WaitSlot(0);
                    client.Capabilities.GenerateKey(Method);
                    slot.Capabilities.SetCryptingMethod(Method, client.Capabilities.CryptProvider.Key);
                    // Both ends are given the same SupportZipping value, so that Auto zipping of
                    // the 3000-character payload is expected to produce a GZipped packet.
                    client.Capabilities.SupportZipping = slot.Capabilities.SupportZipping = 101;

                    string data = new string('z', 3000) + "\r\nfin";
                    VNWPacket q = VNWPacket.BuildQuery("echo", data);
                    q.SetEncryption(VNWCrypting.Always);
                    q.SetZipping(VNWZipping.Auto);
                    VNWPacket r = client.SendQuery(q, 5000);

                    // seen holds the flags as the daemon received them, proving that the query
                    // itself, not just the reply, crossed the link zipped and crypted.
                    Assert.Equal(VNWPacketProperties.Crypted | VNWPacketProperties.GZipped, seen[0]);
                    Assert.Equal(VNWPacketProperties.Crypted | VNWPacketProperties.GZipped, r.Properties);
                    Assert.Equal(data, r.Data);
                }
                finally { client.Close(); }
            }
        }

        [Fact]
        public void PacketCounterRunsBothWaysOnceSwitchedOn()
        {
            // The "np" query switches its slot to the NP packet counter before its response is
            // built.
            Query np = new Query("np", (s, p) => { s.ChangeSlotProtocolOptions(VNWCapabilities.PacketOptions.NP); return VNWPacket.BuildResponse(p, 250, "np"); });
            using (TestDaemon daemon = new TestDaemon(np, new Query("echo", Echo)))
            {
                VNWClient client = daemon.Connect();
                try
                {
                    // After the switch, three echoes still match their replies, so the client
                    // follows the counter too.
                    Assert.Equal("np", client.SendQuery(VNWPacket.BuildQuery("np"), 5000).Data);
                    for (int i = 0; i < 3; i++)
                        Assert.Equal("n" + i, client.SendQuery(VNWPacket.BuildQuery("echo", "n" + i), 5000).Data);
                }
                finally { client.Close(); }

                using (RawPeer peer = new RawPeer(daemon.Port))
                {
                    // On the wire, the daemon announces "&NP", and each line then carries a
                    // two-digit counter. The daemon numbers its replies 00, 01 and so on, and
                    // expects the peer's lines to count up from 00. Jumping from 00 to 05 is a
                    // gap, so the daemon answers PacketLoose under its next number and closes the
                    // link.
                    peer.Send("np\r\n");
                    Assert.Equal("&NP", peer.ReadLine());
                    Assert.Equal("00=250 - np", peer.ReadLine());
                    peer.Send("00echo a\r\n");
                    Assert.Equal("01=250 - a", peer.ReadLine());
                    peer.Send("05echo b\r\n");
                    Assert.Equal("02=" + (400 + (int)VNWDaemonAction.PacketLoose) + " - PacketLoose", peer.ReadLine());
                    Assert.Null(peer.ReadLine());
                }
            }
        }

        [Fact]
        public void NoticesReachTheirClientAndBroadcastsEveryClient()
        {
            using (TestDaemon daemon = new TestDaemon(new Query("echo", Echo)))
            {
                VNWClient a = daemon.Connect();
                VNWSlot sa = daemon.WaitSlot(0);
                VNWClient b = daemon.Connect();
                VNWSlot sb = daemon.WaitSlot(1);
                try
                {
                    List<string> got = new List<string>();
                    // Client a registers "newmsg" and client b registers "NEWMSG", yet both
                    // receive "NEWMSG" notices, so notice names match ignoring case.
                    NetworkNoticeHandler handler = (c, head, msg) =>
                    {
                        lock (got) got.Add((c == a ? "a:" : "b:") + head + "=" + msg);
                        return false;
                    };
                    a.InterceptNotice("newmsg", handler);
                    b.InterceptNotice("NEWMSG", handler);

                    // Notice "1" goes only to a's slot. The broadcast notice "2" is sent through
                    // both slots, and the expected list shows it once per client.
                    sa.SendPacket(VNWPacket.BuildNotice("NEWMSG", "1"));
                    VNWPacket all = VNWPacket.BuildNotice("NEWMSG", "2");
                    all.IsBroadCastPacket = true;
                    sa.SendPacket(all);
                    sb.SendPacket(all);
                    // A notice is handled before the response that follows it on the same link
                    a.SendQuery(VNWPacket.BuildQuery("echo"), 5000);
                    b.SendQuery(VNWPacket.BuildQuery("echo"), 5000);
                    // Stopping with "newmsg" removes b's handler registered as "NEWMSG", so notice
                    // "3" is not recorded.
                    b.StopInterceptNotice("newmsg", handler);
                    sb.SendPacket(VNWPacket.BuildNotice("NEWMSG", "3"));
                    b.SendQuery(VNWPacket.BuildQuery("echo"), 5000);
                    lock (got)
                    {
                        // The handlers for a and b may run in any order, so the list is sorted
                        // before it is compared.
                        got.Sort();
                        Assert.Equal(new[] { "a:NEWMSG=1", "a:NEWMSG=2", "b:NEWMSG=2" }, got.ToArray());
                    }
                }
                finally { a.Close(); b.Close(); }
            }
        }
    }
}
