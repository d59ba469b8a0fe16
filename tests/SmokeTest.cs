using Xunit;
namespace SteelPlugin.Tests
{
    public class SmokeTest
    {
        [Fact]
        public void Runs() { Assert.Equal(typeof(Status.SteelSection).Name, "SteelSection"); }
    }
}
