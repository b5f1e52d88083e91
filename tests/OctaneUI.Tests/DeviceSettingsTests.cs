/*
 * Checks device settings against the engine. Activating lists both devices with their compute
 * models, and switching one off raises a change of ActiveDevices, drops it from that list and
 * turns it off in the engine. A render priority set before activation is saved, but it reaches the
 * engine only when Activate runs; after that, each change goes straight through.
 */
using System.Linq;
using OctaneUI.Properties;
using Xunit;

namespace OctaneUI.Tests
{
    public class DeviceSettingsTests
    {
        /// <summary>
        /// xUnit makes a new instance for each test, so this runs before every test. Engine.Start
        /// does nothing once the engine is up.
        /// </summary>
        public DeviceSettingsTests()
        {
            Engine.Start();
        }

        [Fact]
        public void ActivateListsTheDevicesAndSwitchingOneOffLeavesItOutOfActiveDevices()
        {
            var settings = new DeviceSettingsViewModel();
            settings.Activate();

            Assert.Equal(new[] { "Stand-in GPU 0", "Stand-in GPU 1" }, settings.Devices.Select(d => d.Name));
            Assert.Equal(new[] { "3.5", "5.2" }, settings.Devices.Select(d => d.ComputeModel));

            string changed = null;
            settings.PropertyChanged += (s, e) => changed = e.PropertyName;
            settings.Devices[0].RenderActivity = false;
            Assert.Equal("ActiveDevices", changed);
            // Each active device name is followed by a comma, so a single device still ends with
            // one.
            Assert.Equal("Stand-in GPU 1,", settings.ActiveDevices);
            Assert.False(OctaneRenderEngine.GetRenderDeviceActivity(0));

            settings.Devices[0].RenderActivity = true;
            Assert.Equal("Stand-in GPU 0,Stand-in GPU 1,", settings.ActiveDevices);
        }

        [Fact]
        public void RenderPriorityIsSavedAndReachesTheEngineOnlyOnceActivated()
        {
            // A known starting priority lets the check below show that setting the view model
            // alone leaves the engine unchanged.
            OctaneRenderEngine.RenderPriority = RenderPriority.LOW;
            var settings = new DeviceSettingsViewModel();

            settings.RenderPriority = RenderPriority.HIGH;
            Settings.Default.Reload();
            Assert.Equal((int)RenderPriority.HIGH, Settings.Default.RenderPriority);
            Assert.Equal(RenderPriority.LOW, OctaneRenderEngine.RenderPriority);

            settings.Activate();
            Assert.Equal(RenderPriority.HIGH, OctaneRenderEngine.RenderPriority);

            settings.RenderPriority = RenderPriority.MEDIUM;
            Assert.Equal(RenderPriority.MEDIUM, OctaneRenderEngine.RenderPriority);
            // A new view model reads back the saved priority.
            Assert.Equal(RenderPriority.MEDIUM, new DeviceSettingsViewModel().RenderPriority);
        }
    }
}
