using System;
using System.IO;
using RepClients.Utilitaires;
using Xunit;

namespace RepClient.Tests
{
    public class UpdateParamsTests
    {
        [Fact]
        public void ParamsTravelAsOneBase64LineAndComeBackWithTheLocalServiceName()
        {
            UpdateParams p = new UpdateParams();
            p.ExeMode = UpdateParams.ExecutingMethod.Service;
            p.Host = "rep.example";
            p.Port = 2100;
            p.ProcessId = 4242;
            p.ServiceName = "autre service";
            p.Patches.Add("/tmp/patch-1");
            p.Patches.Add("/tmp/patch-2");

            string args = p.CreateParams();
            Assert.DoesNotContain("\n", args);
            Convert.FromBase64String(args);

            UpdateParams back = UpdateParams.GetFrom(args);
            Assert.Equal(UpdateParams.ExecutingMethod.Service, back.ExeMode);
            Assert.Equal("rep.example", back.Host);
            Assert.Equal(2100, back.Port);
            Assert.Equal(4242, back.ProcessId);
            Assert.Equal(new[] { "/tmp/patch-1", "/tmp/patch-2" }, back.Patches.ToArray());
            Assert.Equal(UpdateParams.SERVICE_NAME, back.ServiceName);
        }

        [Fact]
        public void ArgsFileIsReadOnce()
        {
            UpdateParams p = new UpdateParams();
            p.Patches.Add("/tmp/patch");
            string file = p.SaveIntoArgsFile();

            Assert.Equal(new[] { "/tmp/patch" }, UpdateParams.ReadFromArgsFile(file).Patches.ToArray());
            Assert.False(File.Exists(file));
            Assert.Throws<FormatException>(() => UpdateParams.GetFrom("not base64 !"));
        }
    }
}
