using System;
using System.Collections.ObjectModel;
using System.Runtime.InteropServices;
using OctaneUIVM;

namespace OctaneUI
{
    /// <summary>
    /// The host's cameras and the one the render uses.
    /// </summary>
    class CameraManager : NotificationObject
    {
        ObservableCollection<string> _cameras = new ObservableCollection<string>();
        string _currentCamera;

        public ObservableCollection<string> Cameras
        {
            get { return _cameras; }
        }

        public string CurrentCamera
        {
            get { return _currentCamera; }
            set
            {
                if (_currentCamera == value)
                    return;
                _currentCamera = value;
                RaisePropertyChanged("CurrentCamera");
                if (value != null)
                    OctanePlugin.Plugin_SetCurrentCamera(value);
            }
        }

        /// <summary>
        /// Asks the plugin for the count first, then hands it that many name pointers to fill;
        /// the names stay the plugin's, the current name is the caller's to free.
        /// </summary>
        internal void UpdateCameraList()
        {
            int count = OctanePlugin.Plugin_GetCameraNames(IntPtr.Zero, 0);
            IntPtr names = Marshal.AllocHGlobal(IntPtr.Size * count);
            try
            {
                OctanePlugin.Plugin_GetCameraNames(names, count);
                _cameras.Clear();
                for (int i = 0; i < count; i++)
                    _cameras.Add(Marshal.PtrToStringAnsi(Marshal.ReadIntPtr(names, i * IntPtr.Size)));
            }
            finally
            {
                Marshal.FreeHGlobal(names);
            }

            IntPtr current = OctanePlugin.Plugin_GetCurrentCameraName();
            _currentCamera = Marshal.PtrToStringAnsi(current);
            Marshal.FreeCoTaskMem(current);
            RaisePropertyChanged("CurrentCamera");
        }
    }
}
