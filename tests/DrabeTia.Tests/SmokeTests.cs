/*
 * Holds one xUnit fact that passes whenever the test assembly runs.
 */
using Xunit;

namespace DrabeTia.Tests
{
    public class SmokeTests
    {
        [Fact]
        public void TestsRun() { Assert.True(true); }
    }
}
