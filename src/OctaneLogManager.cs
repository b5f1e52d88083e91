/*
 * Static layer that passes log-window, log-callback and logging calls on to the matching
 * OctanePlugin functions. The register and unregister methods return the plugin's success flag
 * unchanged.
 */
namespace OctaneUI
{
    static class OctaneLogManager
    {
        public
        static void OpenOctaneLogWindow()
        {
            OctanePlugin.ApiLogManager_OpenOctaneLogWindow();
        }

        public
        static bool RegisterLogCallbackProc(LogCallback callback)
        {
            return OctanePlugin.ApiLogManager_RegisterLogCallbackProc(callback);
        }

        public
        static bool UnregisterLogCallbackProc(LogCallback callback)
        {
            return OctanePlugin.ApiLogManager_UnregisterLogCallbackProc(callback);
        }

        internal
        static void Log(string text)
        {
            OctanePlugin.ApiLogManager_Log(text);
        }
    }
}
