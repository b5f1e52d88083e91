/*
 * Checks preferences. Setting statistics collection, to both true and false, saves the value to
 * the user settings and passes it to the engine's application preferences. An empty base video
 * folder reads back as the user's Videos folder, while a set path is saved.
 */
using System;
using OctaneUI.Properties;
using Xunit;

namespace OctaneUI.Tests
{
    public class PreferencesTests
    {
        public PreferencesTests()
        {
            Engine.Start();
        }

        [Fact]
        public void AllowStatisticsCollectionIsSavedAndReachesTheApplicationPreferences()
        {
            var prefs = OctaneProjectManager.ApplicationPreferences();
            foreach (bool allow in new[] { true, false })
            {
                Preferences.AllowStatisticsCollection = allow;
                // Reload rereads the stored value, so the check passes only if the setting was
                // saved.
                Settings.Default.Reload();
                Assert.Equal(allow, Settings.Default.AllowStatisticsCollection);
                Assert.Equal(allow, prefs.GetBool(AttributeId.A_ALLOW_STATISTICS_COLLECTION));
            }
        }

        [Fact]
        public void AnEmptyBaseVideoFolderFallsBackToTheVideosFolder()
        {
            var preferences = new PreferencesViewModel();

            preferences.BaseVideoDirectory = "";
            Assert.Equal(Environment.GetFolderPath(Environment.SpecialFolder.MyVideos), preferences.BaseVideoDirectory);

            preferences.BaseVideoDirectory = "/tmp/frames";
            Settings.Default.Reload();
            Assert.Equal("/tmp/frames", preferences.BaseVideoDirectory);
            // Sets the folder back to empty, so the saved setting returns to the Videos fallback.
            preferences.BaseVideoDirectory = "";
        }
    }
}
