using System.Runtime.InteropServices;

namespace OctaneUI
{
    /// <summary>
    /// Sequential layout fixes the field order X, Y, Z, W for marshalling.
    /// </summary>
    [StructLayout(LayoutKind.Sequential)]
    internal struct OctaneFloat4
    {
        public float X;
        public float Y;
        public float Z;
        public float W;
    }
}
