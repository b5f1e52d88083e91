/*
 * Exposes persisted user settings for binding in the preferences UI. The static Preferences class
 * reads and writes Properties.Settings.Default and saves on every set, and some setters also push
 * the value into the engine or the application preferences. PreferencesViewModel forwards its
 * properties to Preferences and offers a command that picks the base folder for image sequences
 * with a folder dialog.
 */
using OctaneUIVM;
using System;
using System.Windows.Input;
using System.Windows.Forms;

namespace OctaneUI
{
	/// <summary>
	/// Exposes persisted preferences to the settings window; values live in Preferences and are
	/// stored on every set.
	/// </summary>
	class PreferencesViewModel : NotificationObject
	{
        /// <summary>
        /// Created on the first read of PickBaseVideoDirectoryCommand and reused after that.
        /// </summary>
        SimpleCommand _pickBaseVideoDirectoryCommand;

		internal PreferencesViewModel()
		{
			LoadPreferences();
		}

		void LoadPreferences()
		{
            // Applies the stored render priority to the engine when the view model is built, so
            // the engine starts out matching the saved setting.
            OctaneRenderEngine.RenderPriority = Preferences.RenderPriority;
		}

        public bool AutoStartRender
		{
			get { return Preferences.AutoStartRender; }
            set { Preferences.AutoStartRender = value; }
		}

		public bool HighResTrees
		{
			get { return Preferences.HighResTrees; }
			set { Preferences.HighResTrees = value; }
		}

		public string BaseVideoDirectory
		{
			get { return Preferences.BaseVideoDirectory; }
			set { Preferences.BaseVideoDirectory = value; }
		}

        public ICommand PickBaseVideoDirectoryCommand
        {
            get 
            {
                if (_pickBaseVideoDirectoryCommand == null)
		{
			_pickBaseVideoDirectoryCommand = new SimpleCommand(
						o =>
						{
                            using (var fd = new FolderBrowserDialog())
                            {
                                fd.Description = "Select base destination folder for image sequences.";
                                fd.RootFolder = System.Environment.SpecialFolder.MyComputer;
                                // Preselects the current folder. The getter falls back to My
                                // Videos, so this is empty only if that lookup returns empty.
                                if (!string.IsNullOrEmpty(BaseVideoDirectory))
                                    fd.SelectedPath = BaseVideoDirectory;

                                if (fd.ShowDialog() == DialogResult.OK)
                        {
                                    BaseVideoDirectory = fd.SelectedPath;
                                    // The property setter raises no change notification itself, so
                                    // the bound UI is told here.
                                    RaisePropertyChanged("BaseVideoDirectory");
                                }
                            }
                        });
                }
                return _pickBaseVideoDirectoryCommand; 
            }
        }
    }

	static class Preferences
	{
		public static RenderPriority RenderPriority
		{
            // Stored as an int in settings and cast back. The setter saves and also applies the
            // priority to the engine right away.
            get { return (RenderPriority)Properties.Settings.Default.RenderPriority; }
            set
            {
                Properties.Settings.Default.RenderPriority = (int)value;
                Properties.Settings.Default.Save();
                OctaneRenderEngine.RenderPriority = value;
            }
		}

        public static bool AutoStartRender
        {
            get {return Properties.Settings.Default.AutoStartRender;}
            set
            {
                Properties.Settings.Default.AutoStartRender = value;
                Properties.Settings.Default.Save();
            }
		}

		public static bool HighResTrees
		{
			get { return Properties.Settings.Default.HighResTrees; }
			set
			{
                Properties.Settings.Default.HighResTrees = value;
                Properties.Settings.Default.Save();
            }
		}

		public static string BaseVideoDirectory
		{
			get
			{
                // An unset or empty stored path reads as the user's My Videos folder, so storing
                // an empty string brings this default back on the next read.
                if (string.IsNullOrEmpty(Properties.Settings.Default.BaseVideoDirectory))
                    return System.Environment.GetFolderPath(System.Environment.SpecialFolder.MyVideos);
                return Properties.Settings.Default.BaseVideoDirectory;
            }
			set
			{
                Properties.Settings.Default.BaseVideoDirectory = value;
                Properties.Settings.Default.Save();
            }
		}

        public static bool AllowStatisticsCollection
		{
			get { return Properties.Settings.Default.AllowStatisticsCollection; }
			set
			{
                Properties.Settings.Default.AllowStatisticsCollection = value;
                Properties.Settings.Default.Save();
				// After saving, the value read back from settings is also written to the
				// application preferences under A_ALLOW_STATISTICS_COLLECTION.
				var prefs = OctaneProjectManager.ApplicationPreferences();
				prefs.Set(AttributeId.A_ALLOW_STATISTICS_COLLECTION, AllowStatisticsCollection, true);
			}
		}

	}
}
