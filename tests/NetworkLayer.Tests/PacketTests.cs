using System;
using System.Security.Cryptography;
using NetworkLayer.Comm;
using NetworkLayer.Utilitaires;
using Xunit;

namespace NetworkLayer.Tests
{
    public class PacketTests
    {
        [Theory]
        [InlineData("PING hello world", VNWTypePacket.Query, "PING", 0, "hello world", false)]
        [InlineData("=250 - OK done", VNWTypePacket.Response, "250", 250, "OK done", false)]
        [InlineData("*newmsg : 3", VNWTypePacket.Notice, "NEWMSG", 0, "3", false)]
        [InlineData("+ipsnotice : site:up", VNWTypePacket.Notice, "IPSNOTICE", 0, "site:up", true)]
        [InlineData("&NP", VNWTypePacket.ProtocolOptionsChanged, "", 0, "NP", false)]
        [InlineData("WRITEBASE a&~/:rb&~/:nc", VNWTypePacket.Query, "WRITEBASE", 0, "a\rb\nc", false)]
        public void EachLineFormGivesItsPacket(string Line, VNWTypePacket Type, string Query, int Code, string Data, bool Broadcast)
        {
            VNWPacket p = VNWPacket.BuildFromNetworkMsg(new VNWCapabilities(), Line);
            Assert.Equal(Type, p.Type);
            Assert.Equal(Query, p.Query);
            Assert.Equal(Code, p.iResponse);
            Assert.Equal(Data, p.Data);
            Assert.Equal(Broadcast, p.IsBroadCastPacket);
        }

        [Fact]
        public void ProtectedPacketNeedsTheKeyAndTheRightKey()
        {
            VNWCapabilities caps = new VNWCapabilities();
            caps.GenerateKey(VNWCryptingMethod.AES);
            byte[] clear = System.Text.Encoding.UTF8.GetBytes("PING x");
            byte[] crypted;
            using (ICryptoTransform t = caps.CryptProvider.CreateEncryptor())
                crypted = t.TransformFinalBlock(clear, 0, clear.Length);
            string line = "*base64* 1 " + Convert.ToBase64String(crypted);

            Assert.Equal("PING", VNWPacket.BuildFromNetworkMsg(caps, line).Query);
            Assert.Throws<VNWPacketCryptMissingKeyException>(() => VNWPacket.BuildFromNetworkMsg(new VNWCapabilities(), line));
            VNWCapabilities other = new VNWCapabilities();
            other.GenerateKey(VNWCryptingMethod.AES);
            logger.UEG_Exception e = Assert.Throws<logger.UEG_Exception>(() => VNWPacket.BuildFromNetworkMsg(other, line));
            Assert.Equal(logger.TypeErreur.NETWORK_PACKET_CRYPT, e.UError.IdErr);
            Assert.Throws<VNWPacketUnmanagedException>(() => VNWPacket.BuildFromNetworkMsg(caps, "*base64* 1"));
        }

        [Fact]
        public void ChallengeResponseIsBase64HmacSha1OfTheChallenge()
        {
            // RFC 2202, test case 2
            Assert.Equal(Convert.ToBase64String(new byte[] { 0xef, 0xfc, 0xdf, 0x6a, 0xe5, 0xeb, 0x2f, 0xa2, 0xd2, 0x74, 0x16, 0xd5, 0xf1, 0x84, 0xdf, 0x9c, 0x25, 0x9a, 0x7c, 0x79 }),
                VNWAuthChallengeResponse.GetResponse("Jefe", "what do ya want for nothing?"));

            using (RSACryptoServiceProvider rsa = new RSACryptoServiceProvider(2048))
            {
                string challenge, expected;
                VNWAuthChallengeResponse.GenerateChallenge(rsa, out challenge, out expected);
                Assert.NotEqual(expected, challenge);
                Assert.Equal(expected, VNWAuthChallengeResponse.ResolveChallenge(rsa, challenge));
            }
        }

        [Fact]
        public void CryptingKeyMustFitTheMethod()
        {
            VNWCapabilities caps = new VNWCapabilities();
            Assert.Throws<CryptographicException>(() => caps.SetCryptingMethod(VNWCryptingMethod.DES, new byte[16]));
            Assert.Equal(VNWCryptingMethod.None, caps.CryptingMethod);
            Assert.Null(caps.CryptProvider);
        }
    }
}
