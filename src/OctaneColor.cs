/*
 * Wraps a linear scRGB float triple as an opaque WPF colour.
 */
using System.Windows.Media;

namespace OctaneUI
{
    internal static class OctaneColor
    {
        internal static Color ToColor(OctaneFloat3 rgb)
        {
            return Color.FromScRgb(1.0f, rgb.X, rgb.Y, rgb.Z);
        }
    }
}
