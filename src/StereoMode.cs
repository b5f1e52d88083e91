/*
 * Defines stereo modes with explicit values; NONE is zero and is the default.
 */
namespace OctaneUI
{
    enum StereoMode
    {
        STEREO_MODE_NONE = 0,
        STEREO_MODE_OFF_AXIS = 1,
        STEREO_MODE_PARALLEL = 2,
    };
}
