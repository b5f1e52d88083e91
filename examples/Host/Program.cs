using System;
using System.Windows;
using OctaneUI;

namespace Host
{
    /// <summary>
    /// Does the host plug-in's part: starts the engine, opens the render window and the render
    /// settings, and shuts the engine down when the last window has closed.
    /// </summary>
    static class Program
    {
        [STAThread]
        static void Main()
        {
            var application = new Application { ShutdownMode = ShutdownMode.OnLastWindowClose };
            OctaneUIManager.InitializeOctane();
            OctaneUIManager.OpenRenderWindow();
            OctaneUIManager.OpenRenderSettings();
            application.Run();
            OctaneUIManager.ShutdownOctane();
        }
    }
}
