using System.Runtime.InteropServices;

namespace OctaneUI
{
    /// <summary>
    /// Sequential layout fixes the field order X, Y for marshalling.
    /// </summary>
    [StructLayout(LayoutKind.Sequential)]
    internal struct OctaneFloat2
    {
        public float X;
        public float Y;

        public OctaneFloat2(float x, float y)
        {
            X = x;
            Y = y;
        }
    }
}
