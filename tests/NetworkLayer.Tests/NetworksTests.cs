using System.Net;
using NetworkLayer.Comm;
using Xunit;

namespace NetworkLayer.Tests
{
    public class NetworksTests
    {
        [Theory]
        [InlineData("172.20.1.1", "172.16.0.0", 12, true)]
        [InlineData("172.32.0.1", "172.16.0.0", 12, false)]
        [InlineData("192.168.4.2", "192.168.0.0", 16, true)]
        [InlineData("10.1.2.3", "192.168.0.0", 16, false)]
        public void AddressBlockTestFollowsThePrefixLength(string Ip, string Block, int Cidr, bool Inside)
        {
            Assert.Equal(Inside, VNWNetworks.TestIPBlock(IPAddress.Parse(Ip), Block, Cidr));
        }

        [Fact]
        public void ClientsAreClassedByNetworkPath()
        {
            Assert.Equal(VNWTypeNetPath.LoopBack, VNWSlot.GetTypeNetPath(new VNWNetworks[0], new IPEndPoint(IPAddress.Loopback, 1)));
            Assert.Equal(VNWTypeNetPath.LAN, VNWSlot.GetTypeNetPath(new VNWNetworks[0], new IPEndPoint(IPAddress.Parse("fe80::1"), 1)));
            Assert.Equal(VNWTypeNetPath.WAN, VNWSlot.GetTypeNetPath(new VNWNetworks[0], new IPEndPoint(IPAddress.Parse("8.8.8.8"), 1)));
            Assert.True(VNWNetworks.IsLocalNetwork("10.0.0.7"));
            Assert.False(VNWNetworks.IsLocalNetwork("8.8.8.8"));
        }
    }
}
