using System;
using NetworkLayer.Utilitaires;
using Xunit;

namespace NetworkLayer.Tests
{
    public class UrlTests
    {
        [Fact]
        public void DatabaseUrlParsesIntoItsPartsAndBack()
        {
            VNWURL u = VNWURL.FromString("pgsql://rensaren:s3cr:t@p@db.local:5432/rensaren_test");
            Assert.Equal("pgsql", u.Protocol);
            Assert.Equal("rensaren", u.User);
            Assert.Equal("s3cr:t@p", u.Password);
            Assert.Equal("db.local", u.Host);
            Assert.Equal((ushort)5432, u.Port);
            Assert.Equal("rensaren_test", u.Path);

            Assert.Equal("pgsql://rensaren:s3cr%3At%40p@db.local:5432/rensaren_test", u.ToString());
            Assert.Equal(u.ToString(), VNWURL.FromString(u.ToString()).ToString());
            Assert.Equal("pgsql://rensaren:****@db.local:5432/rensaren_test", u.ToSecureString());
        }

        [Fact]
        public void AddressFormsKeepHostAndPort()
        {
            Assert.Equal("10.0.0.1:2000", new VNWURL("10.0.0.1", 2000).ToString(false));
            Assert.Equal("[::1]:2000", new VNWURL("::1", 2000).ToString(false));
            VNWURL v6 = VNWURL.FromString("null://[fe80::1]:2000");
            Assert.Equal("fe80::1", v6.Host);
            Assert.Equal((ushort)2000, v6.Port);
            VNWURL noPort = VNWURL.FromString("null://srv");
            Assert.Equal("srv", noPort.Host);
            Assert.Equal((ushort)0, noPort.Port);
            Assert.Equal("http://h:3000/downloads/7", new VNWURL("h", 3000) { Path = "downloads/7", Protocol = "http" }.ToString());
            Assert.Null(VNWURL.FromString(" "));
        }

        [Fact]
        public void ProxyUrlGivesAProxyWithCredentials()
        {
            System.Net.WebProxy p = VNWURL.FromString("http://bob:pw@proxy:3128").CreateProxyFromURL();
            Assert.Equal(new Uri("http://proxy:3128/"), p.Address);
            Assert.Equal("pw", ((System.Net.NetworkCredential)p.Credentials).Password);
            Assert.Null(new VNWURL().CreateProxyFromURL());
        }
    }
}
