/*
 * Checks that listing cameras gives the three scene cameras with the first one current. Choosing
 * another camera marks the plugin as changed, and a fresh manager then reports that camera as
 * current.
 */
using Xunit;

namespace OctaneUI.Tests
{
    public class CameraManagerTests
    {
        [Fact]
        public void UpdateCameraListListsTheCamerasAndChoosingOneReachesThePlugin()
        {
            var cameras = new CameraManager();
            cameras.UpdateCameraList();

            Assert.Equal(new[] { "Camera", "Top", "Front" }, cameras.Cameras);
            Assert.Equal("Camera", cameras.CurrentCamera);

            // Clears pending changes first, so the later HasChanges check can only come from
            // setting the camera.
            OctanePlugin.Plugin_ApplyChanges();
            cameras.CurrentCamera = "Top";
            Assert.True(OctanePlugin.Plugin_HasChanges());

            var reloaded = new CameraManager();
            reloaded.UpdateCameraList();
            Assert.Equal("Top", reloaded.CurrentCamera);
            // Restores the first camera.
            cameras.CurrentCamera = "Camera";
        }
    }
}
