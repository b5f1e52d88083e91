using System.Runtime.InteropServices;

namespace OctaneUI
{
    /// <summary>
    /// Sequential layout fixes the field order X, Y, Z for marshalling.
    /// </summary>
    [StructLayout(LayoutKind.Sequential)]
    internal struct OctaneInt3
    {
        public int X;
        public int Y;
        public int Z;
    }
}
