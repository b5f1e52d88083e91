/*
 * Shows the render devices and the render priority in the UI, and reads and writes device state
 * directly through OctaneRenderEngine. DeviceSettingsViewModel saves the priority in application
 * settings, and only pushes it to the engine once Activate has been called. Activate also rebuilds
 * the device list from the engine's device count. Each DeviceInfoViewModel holds a device index
 * and a reference back to its parent. This lets a change in render activity refresh the parent's
 * ActiveDevices summary.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using OctaneUI.Properties;
using OctaneUIVM;
using System.Text;
using System.Windows;
using System.Globalization;

namespace OctaneUI
{
    class DeviceSettingsViewModel : OctaneUIVM.NotificationObject
    {
        /// <summary>
        /// Starts from the saved setting, so the UI can show the priority before the engine is
        /// started.
        /// </summary>
        RenderPriority _renderPriority;
        bool _isActivated;
        #region Public properties

        public DeviceSettingsViewModel ()
        {
            // The setting is stored as an int and cast straight to the enum.
            _renderPriority = (RenderPriority)OctaneUI.Properties.Settings.Default.RenderPriority;
        }

        public ObservableCollection<DeviceInfoViewModel> Devices
        {
            get
            {
                return _devices;
            }
        }

        public IEnumerable<RenderPriority> RenderPriorityList
        {
            get
            {
                // Gives every enum value, in declaration order, for a selection control.
                return Enum.GetValues(typeof(RenderPriority)).Cast<RenderPriority>();
            }
        }

        public RenderPriority RenderPriority
        {
            get
            {
                return _renderPriority;
            }
            set
            {
                _renderPriority = value;
                // Saved on every set, even before activation, so the choice carries over to the
                // next start.
                OctaneUI.Properties.Settings.Default.RenderPriority = (Int32)value;
                OctaneUI.Properties.Settings.Default.Save();
                if (_isActivated)   // only apply change if plugin is started up
                    OctaneRenderEngine.RenderPriority = value;
            }
        }

        public string ActiveDevices
        {
            get
            {
                // Rebuilt on each get from the engine's current activity flags. Each active name
                // is followed by a comma, so active devices A and B give "A,B,", and no active
                // device gives an empty string.
                StringBuilder activeDevices = new StringBuilder();
                foreach (var device in _devices)
                {
                    if (device.RenderActivity == true)
                        activeDevices.Append(device.Name).Append(',');
                }
                return activeDevices.ToString();
            }
        }

        internal
        void ActiveDevicesChanged()
        {
            // Called by DeviceInfoViewModel after an activity change, because ActiveDevices is
            // computed and has no setter that could raise the notification.
            RaisePropertyChanged("ActiveDevices");
        }

        public void Activate()
        {
            _isActivated = true;
            // Clearing first means that activating again does not duplicate devices.
            _devices.Clear();
            uint deviceCount = OctaneRenderEngine.GetDeviceCount();
            for (uint i = 0; i < deviceCount; i++)
                _devices.Add(new DeviceInfoViewModel(i, this));
            ActiveDevicesChanged();
            // Applies the saved priority now that the engine is started, then notifies so that
            // bound controls read it again.
            OctaneRenderEngine.RenderPriority = _renderPriority;
            RaisePropertyChanged("RenderPriority");
        }
        #endregion

        private ObservableCollection<DeviceInfoViewModel> _devices = new ObservableCollection<DeviceInfoViewModel>();
    }

    #region DeviceInfoViewModel
    class DeviceInfoViewModel
    {
        uint _index;
        DeviceSettingsViewModel _settings;

        public DeviceInfoViewModel(uint index, DeviceSettingsViewModel settings)
        {
            _index = index;         // Device index
            _settings = settings;   // Parent device settings (needed to flush back parent's calculated values)
        }

        public string ComputeModel
        {
            // The engine value is divided by ten and shown with one decimal in invariant culture,
            // so 61 becomes "6.1" in any locale.
            get { return (OctaneRenderEngine.GetDeviceComputeModel(_index) / 10.0f).ToString("F1", CultureInfo.InvariantCulture); }
        }
        public string Name
        {
            // Read from the engine on every get; nothing is cached here.
            get { return OctaneRenderEngine.GetDeviceName(_index); }
        }
        public bool RenderActivity
        {
            get { return OctaneRenderEngine.GetRenderDeviceActivity(_index); }
            set {
                    OctaneRenderEngine.SetRenderDeviceActivity(_index, value);
                    // The device configuration is saved on each toggle, before the parent's
                    // summary is refreshed.
                    OctaneRenderEngine.SaveRenderDeviceConfig();
                    _settings.ActiveDevicesChanged();
                }
        }

        public bool UsingPriority
        {
            get { return OctaneRenderEngine.DeviceUsesPriority(_index); }
            // Saved like RenderActivity, but the parent is not notified, because ActiveDevices
            // depends only on activity.
            set { OctaneRenderEngine.SetDeviceUsingPriority(_index, value);
                    OctaneRenderEngine.SaveRenderDeviceConfig(); }
        }
    }
    #endregion
}
