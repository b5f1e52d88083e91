using System.Runtime.InteropServices;

namespace OctaneUI
{
    /// <summary>
    /// A 3x4 transform: three rows of four floats, laid out as the engine stores them.
    /// </summary>
    [StructLayout(LayoutKind.Sequential)]
    internal struct OctaneMatrix
    {
        public OctaneFloat4 Row0;
        public OctaneFloat4 Row1;
        public OctaneFloat4 Row2;
    }
}
