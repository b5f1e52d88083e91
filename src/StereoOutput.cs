/*
 * Defines stereo output choices; UNDEFINED is zero and the others count up from one.
 */
namespace OctaneUI
{
    enum StereoOutput
    {
        STEREO_OUTPUT_UNDEFINED = 0,
        STEREO_OUTPUT_LEFT_EYE,
        STEREO_OUTPUT_RIGHT_EYE,
        STEREO_OUTPUT_SIDE_BY_SIDE,
        STEREO_OUTPUT_ANAGLYPHIC,
    };
}
