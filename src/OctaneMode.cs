/*
 * Starts, queries and exits the shared plugin mode through OctanePlugin. Start reports success as
 * a bool.
 */
using System;
using System.Runtime.InteropServices;

namespace OctaneUI
{
    static class OctaneMode
    {
        internal
        static bool Start(string pluginType, bool runDispatchLoop, out string errorMessage)
        {
            IntPtr messagePtr;
            bool success = OctanePlugin.ApiMode_Shared_Start(pluginType, runDispatchLoop, out messagePtr);
            if (success == false)
            {
                // The native message pointer is read only on failure, as an ANSI string; on
                // success errorMessage is set to null.
                errorMessage = Marshal.PtrToStringAnsi(messagePtr);
                return false;
            }
            errorMessage = null;
            return true;
        }

        internal
        static bool IsStarted
        {
            get { return OctanePlugin.ApiMode_Shared_IsStarted(); }
        }

        internal
        static void Exit()
        {
            OctanePlugin.ApiMode_Shared_Exit();
        }
    }
}
