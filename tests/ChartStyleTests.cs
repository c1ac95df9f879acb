using Xunit;

namespace Tests
{
    public class ChartStyleTests
    {
        [Fact]
        public void Placeholder()
        {
            Assert.True(true);
        }
    }
}
