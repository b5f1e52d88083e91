/*
 * Adds root-graph calls on top of the graph wrapper: creation and initialisation from a numeric
 * version, conversion and evaluation, time updates, and import from either a file path or an XML
 * string with a base directory, each forwarded to OctanePlugin.
 */
using System;

namespace OctaneUI
{
    internal class OctaneRootNodeGraph : OctaneNodeGraph
    {
        internal OctaneRootNodeGraph(IntPtr graph) : base(graph)
        {
        }

        static internal OctaneRootNodeGraph Create(uint version)
        {
            IntPtr handle = OctanePlugin.ApiRootNodeGraph_Create(version);
            return (handle != IntPtr.Zero) ? new OctaneRootNodeGraph(handle) : null;
        }

        internal void Init(uint version)
        {
            OctanePlugin.ApiRootNodeGraph_Init(this.IntPtr, version);
        }

        internal void ConvertAndEvaluate(){
            OctanePlugin.ApiRootNodeGraph_ConvertAndEvaluate(this.IntPtr);
        }

        internal void UpdateTime(float time, bool sendUpdateEnded){
            OctanePlugin.ApiRootNodeGraph_UpdateTime(this.IntPtr, time, sendUpdateEnded);
        }

        internal bool Import(string path, out uint ocsVersion)
        {
            return OctanePlugin.ApiRootNodeGraph_Import(this.IntPtr, path, out ocsVersion);
        }
        internal bool Import(string xmlString, string baseDirectory, out uint ocsVersion)
        {
            // The length sent is xmlString.Length in UTF-16 characters, for example 12 for a
            // 12-character string, and a null xmlString throws before native code runs.
            return OctanePlugin.ApiRootNodeGraph_Import(this.IntPtr, xmlString, new UIntPtr((uint)xmlString.Length), baseDirectory, out ocsVersion);
        }
    }
}
