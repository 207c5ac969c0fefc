using LoadResources;
using Xunit;

namespace LoadResources.Tests
{
    public class LoadPackTests
    {
        [Fact]
        public void FormatSizeWorks()
        {
            Assert.NotNull(LoadPack.Translate("Bonjour"));
        }
    }
}
