using System.Windows;

namespace OctaneUI
{
    /// <summary>
    /// Render target, devices, preferences and account settings.
    /// </summary>
    partial class RenderSettings : Window
    {
        public RenderSettings()
        {
            InitializeComponent();
        }
    }
}
