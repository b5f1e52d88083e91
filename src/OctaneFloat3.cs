using System.Runtime.InteropServices;

namespace OctaneUI
{
    /// <summary>
    /// Sequential layout fixes the field order X, Y, Z for marshalling.
    /// </summary>
    [StructLayout(LayoutKind.Sequential)]
    internal struct OctaneFloat3
    {
        public float X;
        public float Y;
        public float Z;

        public OctaneFloat3(float x, float y, float z)
        {
            X = x;
            Y = y;
            Z = z;
        }
    }
}
