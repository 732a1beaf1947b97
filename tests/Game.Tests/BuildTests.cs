using Xunit;

namespace Game.Tests
{
    // Placeholder until the first part's rules land; replaced by the parts' own tests.
    public class BuildTests
    {
        [Fact]
        public void TheDataTypesAssemblyLoads()
        {
            Assert.Equal("TorneVik.Common", typeof(TorneVik.Common.HttpMethod).Assembly.GetName().Name);
        }
    }
}
