/*
 * Static hub that the plugin side calls into to drive a WPF render window and a render settings
 * window. Both windows bind to one shared OctaneWindowViewModel, which whichever window opens
 * first creates and which is kept after the windows close. Most entry points forward to that view
 * model and do nothing while it is null, and image and failure notifications are queued onto the
 * render window's dispatcher. Scene edits are debounced: ChangesPending restarts a 250 ms
 * background timer, and its tick asks the plugin for pending changes, applies them and runs
 * OctaneChangeManager.Update on a worker thread while the view model shows progress.
 */
using System;
using System.Diagnostics;
using System.Linq;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Media;
using System.Windows.Media.Imaging;
using System.Windows.Threading;
using OctaneUIVM;
using System.Windows.Input;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.InteropServices;

namespace OctaneUI
{
	public static class OctaneUIManager
	{
		static RenderWindow _renderWindow;
		static RenderSettings _renderSettings;
		static OctaneWindowViewModel _viewModel;
		/// <summary>
		/// Debounce timer, created by the first StartUpdateTimer call on the render window's
		/// dispatcher and reused after that.
		/// </summary>
		static DispatcherTimer _timer;

		public static void OpenRenderWindow()
		{
			// Only one render window exists at a time, so a second call restores a minimized
			// window and brings it to the front instead of creating another.
			if (_renderWindow != null)
			{
				if (_renderWindow.WindowState == WindowState.Minimized)
					_renderWindow.WindowState = WindowState.Normal;
				_renderWindow.Activate();
				return;
			}

			_renderWindow = new RenderWindow();
			// The view model may already exist from the settings window or an earlier render
			// window, so its state carries over into the new window.
			if (_viewModel == null)
				_viewModel = new OctaneWindowViewModel();

			_renderWindow.DataContext = _viewModel;

			// Closed clears the field and stops the timer, and Loaded activates the view model
			// once the window is up.
			_renderWindow.Closed += _renderWindow_Closed;
			_renderWindow.Loaded += _renderWindow_Loaded;
			_renderWindow.Show();
		}

		public static void NewImageAvailable()
		{
			// Copied to a local so the null check and the call use the same instance even if
			// Closed clears the field in between; BeginInvoke queues the view model update on the
			// window's UI thread without waiting for it.
			var rw = _renderWindow;
			if (rw != null)
			{
				rw.Dispatcher.BeginInvoke(new Action(_viewModel.NewImageAvailable));
			}
		}

		public static void RenderFailure()
		{
			var rw = _renderWindow;
			if (rw != null)
			{
                rw.Dispatcher.BeginInvoke(new Action(_viewModel.RenderFailure));
			}
		}

		/// <summary>
		/// Called from Plugin when Cinema 4D indicates the application was activated.
		/// </summary>
		public static void Activate()
		{
		}

		/// <summary>
		/// Called from Plugin when Cinema 4D indicates that the application was activated.
		/// </summary>
		internal static void Activated()
		{
			_viewModel.Activate();
		}

		/// <summary>
		/// Called from Plugin when Cinema 4D wants to update the UI settings from the new active render target.
		/// </summary>
		internal static void RenderTargetChanged()
		{
			// The plugin is notified first, and then the pass list is rebuilt from the engine's
			// current render target node.
			OctanePlugin.Plugin_RenderTargetChanged();
			_viewModel.RenderPassManager.UpdateRenderPasses();
		}

		public static void ReloadRenderTarget()
		{
			if (_viewModel != null)
                _viewModel.ReloadRenderTarget();
		}

		public static void SetTime(int tick, int totalTicks, int ticksPerFrame)
		{
			if (_viewModel != null)
			{
				_viewModel.AnimationModel.SetTime(tick, totalTicks, ticksPerFrame);
				_viewModel.UpdateRenderTarget();
			}
		}

		public static void SetAutoFocus(bool enabled)
		{
			if (_viewModel != null)
				_viewModel.AutoFocus = enabled;
		}

        public static void UpdateCameraList()
        {
            if (_viewModel != null)
                _viewModel.CameraManager.UpdateCameraList();
        }

		public static void LoadAnimationSettings(SaveFileType fileType, string filePrefix, string imageDirectory, bool cameraMotionBlur, bool objectMotionBlur)
		{
			if (_viewModel != null)
				_viewModel.AnimationModel.LoadSettings(fileType, filePrefix, imageDirectory, cameraMotionBlur, objectMotionBlur);
		}

		/// <summary>
		/// Returns whether HighRes trees should be used, called by Cinema 4D to check this on every change.
		/// </summary>
		/// <returns></returns>
		public static bool HighResTrees()
		{
			// Until a window has created the view model this answers true instead of reading the
			// stored setting.
			if (_viewModel == null)
				return true;
			return _viewModel.Preferences.HighResTrees;
		}

		public static void DetachMaterial(int liveId)
		{
		}

		internal static void SetCursor(Cursor cursor)
		{
			if (_renderWindow != null)
			{
				_renderWindow.Cursor = cursor;
			}
		}

		public static void UpdateMapBackdrop(BitmapSource bitmap, bool tiled, bool seamless, int tileX, int tileY, bool flipX, bool flipY, short rotate90)
		{
			if (_viewModel != null)
				_viewModel.UpdateMapBackdrop(bitmap, tiled, seamless, tileX, tileY, flipX, flipY, rotate90);
		}

		public static void UpdateColorBackdrop(Color color)
		{
			if (_viewModel != null)
				_viewModel.UpdateColorBackdrop(color);
		}

		public static void UpdateGradientBackdrop(Color skyStart, Color skyEnd, Color groundStart, Color groundEnd, float horizon)
		{
			if (_viewModel != null)
				_viewModel.UpdateGradientBackdrop(skyStart, skyEnd, groundStart, groundEnd, horizon);
		}

		public static void StatusUpdate(NetRenderStatus status)
		{
			if (_viewModel != null)
				_viewModel.NetRenderManager.StatusUpdate(status);
		}

		public static void DaemonUpdate(NetDaemonInfo[] daemonInfo)
		{
			// Logs one line per daemon, and an empty array logs nothing.
			foreach (var info in daemonInfo)
			{
				OctaneLogManager.Log(string.Format("NetDaemonInfo: BoundIP={0}, BoundPort={1}, Gpus={2}, IP={3}, Name={4}, Ver={5}, State={6}",
					FormatIP(info.BoundMasterAddress.IpAddress),
					info.BoundMasterAddress.Port,
					info.GpuCount,
					FormatIP(info.IpAddress),
					info.Name,
					info.SlaveVersion,
					info.State));
			}
		}

		/// <summary>
		/// Formats a 32-bit IPv4 address with the most significant byte first, so 0xC0A80001 gives
		/// 192.168.0.1. Shifts bind tighter than &amp;, so each term is (ip &gt;&gt; n) &amp; 0xff.
		/// </summary>
		static string FormatIP(uint ip)
		{
			return string.Format("{0}.{1}.{2}.{3}",
				ip >> 24 & 0xff,
				ip >> 16 & 0xff,
				ip >> 8 & 0xff,
				ip & 0xff);
		}

		public static void ClearBackdrop()
		{
			if (_viewModel != null)
				_viewModel.ClearBackdrop();
		}

		internal static void SaveImage(string filePath, SaveFileType fileType)
		{
			if (_viewModel != null)
				_viewModel.SaveImage(filePath, fileType);
		}

		static void _renderWindow_Loaded(object sender, RoutedEventArgs e)
		{
			_renderWindow.Dispatcher.BeginInvoke(new Action(_viewModel.Activate));
		}

		/// <summary>
		/// The default render target is saved while the view model is still active. Clearing the
		/// field before stopping the timer makes StartUpdateTimer refuse to restart it, and the
		/// plugin is told last. The view model itself is kept for the next window.
		/// </summary>
		static void _renderWindow_Closed(object sender, EventArgs e)
		{
			_viewModel.SaveDefaultRenderTarget();
			_renderWindow = null;
			StopUpdateTimer();
			_viewModel.Deactivate();
			OctanePlugin.Plugin_RenderWindowClosed();
		}

		public static void OpenRenderSettings()
		{
			// Same single-instance rule as the render window: an existing settings window is
			// restored and activated.
			if (_renderSettings != null)
			{
				if (_renderSettings.WindowState == WindowState.Minimized)
					_renderSettings.WindowState = WindowState.Normal;
				_renderSettings.Activate();
				return;
			}

			if (_viewModel == null)
				_viewModel = new OctaneWindowViewModel();

			_renderSettings = new RenderSettings();
			_renderSettings.Closed += _renderSettings_Closed;
			_renderSettings.DataContext = _viewModel;
			_renderSettings.Show();
		}

		/// <summary>
		/// Only the field is cleared, and the shared view model stays for the render window.
		/// </summary>
		static void _renderSettings_Closed(object sender, EventArgs e)
		{
			_renderSettings = null;
		}

		public static void InitializeOctane()
		{
			Trace.TraceInformation("OctaneUIManager.InitializeOctane()");
			// Start is skipped when the engine already runs. On failure the error text is shown
			// and the method returns without retrying.
			if (OctaneMode.IsStarted)
				return;

			string error;
			if (!OctaneMode.Start("PLORCARR", false, out error))
			{
				MessageBox.Show(error, "Failed to start octane!");
				return;
			}
		}

		public static void ShutdownOctane()
		{
			OctaneMode.Exit();
		}

		public static void ChangesPending(bool isSetTime)
		{
			// Calls are ignored while a tick is still updating, and while an animation renders
			// unless the call comes from a time change. Otherwise the timer is restarted, so a
			// burst of calls leads to one tick 250 ms after the last call.
			if (_viewModel == null || _viewModel.IsUpdating)
				return;

			if (_viewModel.AnimationModel.Rendering && !isSetTime)
				return;

			StopUpdateTimer();
			StartUpdateTimer();
		}

		internal static void StartUpdateTimer()
		{
			// No timer runs without a render window, because the timer is bound to that window's
			// dispatcher.
			if (_renderWindow == null)
				return;

			if (_timer == null)
			{
				_timer = new DispatcherTimer(DispatcherPriority.Background, _renderWindow.Dispatcher);
				_timer.Interval = TimeSpan.FromMilliseconds(250);
				_timer.Tick += _timer_Tick;
			}

			// When rendering is locked the timer is still created but left stopped, so pending
			// changes wait for a later call.
			if (_viewModel != null && _viewModel.RenderLocked)
			    return;

			_timer.Start();
		}

		internal static void StopUpdateTimer()
		{
			if (_timer != null)
			{
				_timer.Stop();
			}
		}

		static async void _timer_Tick(object sender, EventArgs e)
		{
			// Stopped at once, so each start gives at most one tick.
			_timer.Stop();

			if (OctanePlugin.Plugin_HasChanges())
			{
				// IsUpdating makes ChangesPending drop calls until it is cleared. Dispatcher.Yield
				// lets the UI draw the status text before the blocking plugin calls.
				_viewModel.UpdateText = "Updating...";
				_viewModel.IsUpdating = true;
				await Dispatcher.Yield();

				if (OctanePlugin.Plugin_ApplyChanges())
				{
					OctanePlugin.Plugin_UpdateInProgress(true);
					_viewModel.UpdateText = "Compiling Mesh...";
					await Dispatcher.Yield();

					try
					{
						// The engine update runs on a thread-pool thread so the UI stays
						// responsive, and the await resumes on the UI dispatcher.
						await Task.Run(() =>
						{
							OctaneChangeManager.Update();
						});
					}
					catch (SEHException ex)
					{
                        // A native failure during the update is reported here and the tick
                        // continues, so the flags below are still reset.
                        MessageBoxResult result = MessageBox.Show("The scene is too complex and could not be loaded into Octane.\nPlease reduce the complexity of the scene and try again.\nDo you want to see the exception details?", ex.Message, MessageBoxButton.YesNo, MessageBoxImage.Error);
                        if (result == MessageBoxResult.Yes)
                        {
                            MessageBox.Show(ex.ToString(), "Exception Details");
                        }
					}

					_viewModel.IsUpdating = false;
					OctanePlugin.Plugin_UpdateInProgress(false);
				}
				else
				{
					// Nothing was applied, so the animation model is told there were no changes.
					_viewModel.IsUpdating = false;
					_viewModel.AnimationModel.NoChanges();
				}
			}
		}
	}

	static class OctaneVersion
	{
		internal const string OCTANE_VERSION_STRING = "2.17";
		internal const uint OCTANE_VERSION = 2170000;
		internal static readonly Version OCTANE_WINRC_VERSION = new Version(2, 17, 0, 0);
	}
}
