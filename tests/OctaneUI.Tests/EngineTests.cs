/*
 * Checks the engine start cycle from a stopped state. The first start succeeds with no error, a
 * second is refused with a fixed message, and Exit stops the engine.
 */
using Xunit;

namespace OctaneUI.Tests
{
    public class EngineTests
    {
        [Fact]
        public void StartTwiceIsRefusedWithTheEngineMessageAndExitStops()
        {
            // Stops an engine left running by another test; otherwise the first start would be
            // refused.
            if (OctaneMode.IsStarted)
                OctaneMode.Exit();

            string error;
            Assert.True(OctaneMode.Start("PLORCARR", false, out error));
            Assert.Null(error);
            Assert.True(OctaneMode.IsStarted);

            Assert.False(OctaneMode.Start("PLORCARR", false, out error));
            Assert.Equal("The render engine is already started.", error);

            OctaneMode.Exit();
            Assert.False(OctaneMode.IsStarted);
        }
    }
}
