/*
 * Checks render image retrieval. Before a tonemap pass is chosen and the scene updated, no images
 * come back. After asking for the Z-depth pass and updating, one finished image arrives with that
 * pass id and a buffer of pitch times height bytes. The pass statistics cover every pass id at the
 * image's width and sample rate.
 */
using System.Linq;
using Xunit;

namespace OctaneUI.Tests
{
    public class RenderImageTests
    {
        public RenderImageTests()
        {
            Engine.Start();
        }

        [Fact]
        public void AfterASceneUpdateTheTonemappedPassComesWithItsIdAndPitchTimesHeightBytes()
        {
            OctaneRenderEngine.RenderTargetNode = new RenderTargetViewModel().Node;
            OctaneRenderImage[] images;
            Assert.False(OctaneRenderEngine.GetAllRenderImages(out images));
            Assert.Null(images);

            Assert.True(OctaneRenderEngine.SetAsyncTonemapRenderPasses(new[] { RenderPassId.RENDER_PASS_Z_DEPTH }));
            // The image appears only once the change manager pushes the scene to the engine.
            OctaneChangeManager.Update();

            Assert.True(OctaneRenderEngine.GetAllRenderImages(out images));
            var image = Assert.Single(images);
            Assert.Equal(RenderPassId.RENDER_PASS_Z_DEPTH, image.RenderPassId);
            Assert.True(image.Pitch > image.SizeX * 4);
            // The buffer is sized by the pitch, not the width, so row padding counts in its
            // length.
            Assert.Equal(image.Pitch * image.SizeY, (uint)image.Buffer.Length);
            Assert.True(image.Finished());

            OctaneUInt2 size;
            ulong changeLevel;
            RenderPassStats[] stats;
            OctaneRenderEngine.GetAllRenderPassesStatistics(out size, out changeLevel, out stats);
            // Both lists are sorted first, so the order in which the engine returns statistics
            // does not matter.
            Assert.Equal(OctaneInfo.GetAllRenderPassIds().OrderBy(id => id), stats.Select(s => s.RenderPassId).OrderBy(id => id));
            Assert.All(stats, s => Assert.Equal(image.CalculatedSamplesPerPixel, s.CalculatedSamplesPerPixel));
            Assert.Equal(image.SizeX, size.X);
        }
    }
}
