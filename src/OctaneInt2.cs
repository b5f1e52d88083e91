using System.Runtime.InteropServices;

namespace OctaneUI
{
    /// <summary>
    /// Sequential layout fixes the field order X, Y for marshalling.
    /// </summary>
    [StructLayout(LayoutKind.Sequential)]
    internal struct OctaneInt2
    {
        public int X;
        public int Y;
    }
}
