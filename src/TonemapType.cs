/*
 * Defines three tonemap kinds, numbered 0, 1 and 2 starting from LDR.
 */
namespace OctaneUI
{
    enum TonemapType
    {
        LDR_TONEMAP = 0,
        HDR_TONEMAP,
        HDR_TONEMAP_LINEAR,
    };
}
