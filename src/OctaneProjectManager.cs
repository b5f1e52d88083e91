/*
 * Static wrappers over the plugin's project-manager calls. Each node accessor turns the native
 * handle it gets back into an OctaneRootNodeGraph or OctaneNode wrapper, or into null when the
 * handle is zero. The project queries and actions return the plugin's results unchanged.
 */
using System;
using System.Runtime.InteropServices;

namespace OctaneUI
{
    internal static class OctaneProjectManager
    {
        internal static OctaneRootNodeGraph RootNodeGraph()
        {
            IntPtr ptr = OctanePlugin.ApiProjectManager_RootNodeGraph();
            // A zero handle means no root graph was returned, so no wrapper is built and callers
            // must check for null.
            return ptr == IntPtr.Zero ? null : new OctaneRootNodeGraph(ptr);
        }

        internal static OctaneNode ApplicationPreferences()
        {
            IntPtr ptr = OctanePlugin.ApiProjectManager_ApplicationPreferences();
            return ptr == IntPtr.Zero ? null : new OctaneNode(ptr);
        }

        internal static OctaneNode PreviewRenderTarget()
        {
            IntPtr ptr = OctanePlugin.ApiProjectManager_PreviewRenderTarget();
            return ptr == IntPtr.Zero ? null : new OctaneNode(ptr);           
        }

        internal static OctaneNode MaterialBall()
        {
            IntPtr ptr = OctanePlugin.ApiProjectManager_MaterialBall();
            return ptr == IntPtr.Zero ? null : new OctaneNode(ptr);           
        }

        internal static string GetCurrentProject()
        {
            IntPtr ptr = OctanePlugin.ApiProjectManager_GetCurrentProject();
            // The pointer is read as a null-terminated ANSI string and copied into a managed
            // string, and a zero pointer gives null rather than an empty string.
            return ptr != IntPtr.Zero ? Marshal.PtrToStringAnsi(ptr) : null;
        }

        internal static bool ResetProject()
        {
            return OctanePlugin.ApiProjectManager_ResetProject();
        }

        internal static bool LoadProject(string fileName)
        {
            return OctanePlugin.ApiProjectManager_LoadProject(fileName);
        }

        internal static bool LoadedFromPackage()
        {
            return OctanePlugin.ApiProjectManager_LoadedFromPackage();
        }
    }
}
