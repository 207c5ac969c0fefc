using System;
using System.Collections.Generic;
using System.IO;
using NetworkLayer.Utilitaires;
using RepClient;
using Xunit;

namespace RepClient.Tests
{
    public class RepConfigTests : IDisposable
    {
        readonly string dir = Path.Combine(Path.GetTempPath(), "repconf-" + Guid.NewGuid().ToString("N"));

        public RepConfigTests() { Directory.CreateDirectory(dir); }
        public void Dispose() { try { Directory.Delete(dir, true); } catch { } }

        [Fact]
        public void RepdconfIsWrittenAndReadBackWithoutTheRemotePart()
        {
            RepConfig conf = new RepConfig();
            conf.ListenAddress = "127.0.0.1";
            conf.ListenPort = 2100;
            conf.SQLServerURL = VNWURL.FromString("pgsql://rensaren:secret@127.0.0.1:5432/rensaren");
            conf.MasterAddresses = "master1:2000, master2:2000";
            conf.RemoteConfiguration.RepAlias = "not in the file";
            string file = Path.Combine(dir, "repdconf.xml");
            conf.SaveToXmlFile(file);

            // A hand-edited host name is normalised on load
            File.WriteAllText(file, File.ReadAllText(file).Replace("<HostName>" + conf.HostName + "</HostName>", "<HostName> Shop-Server </HostName>"));
            RepConfig read = RepConfig.LoadFromXmlFile(file);

            Assert.DoesNotContain("RemoteConfiguration", File.ReadAllText(file));
            Assert.Equal("shop-server", read.HostName);
            Assert.Equal("shop-server:2100", read.ToString());
            Assert.Equal(new[] { System.Net.IPAddress.Loopback }, read.GetListenAdresses());
            Assert.Equal("pgsql", read.SQLServerURL.Protocol);
            Assert.Equal("secret", read.SQLServerURL.Password);
            Assert.Equal(5432, read.SQLServerURL.Port);
            Assert.Equal("rensaren", read.SQLServerURL.Path);
            Assert.Equal("", read.RemoteConfiguration.RepAlias);
        }

        [Fact]
        public void MasterAddressesListTheMastersThenTheFallbacks()
        {
            RepConfig conf = new RepConfig();
            conf.MasterAddresses = "m1:2000;m2:2001";
            conf.FallBackMasterRep = VNWURL.FromString("pftp://dns:2002");
            conf.LocalFallBackMasterRep = VNWURL.FromString("local:2003");

            List<VNWURL> urls = conf.GetMasterAddressesList();

            Assert.Equal(new[] { "m1:2000", "m2:2001", "dns:2002", "local:2003" }, urls.ConvertAll(u => u.ToString(false)).ToArray());
            Assert.All(urls, u => Assert.Equal("null", u.Protocol));
            Assert.Equal("pftp", conf.FallBackMasterRep.Protocol);
            Assert.Equal("m1:2000, m2:2001, dns:2002, local:2003", RepConfig.IntoMasterAddressesString(urls));
        }
    }
}
