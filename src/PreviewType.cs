/*
 * Defines two preview shapes: plane is 1 and sphere is 2.
 */
namespace OctaneUI
{
    enum PreviewType
    {
        PREVIEW_PLANE = 1,
        PREVIEW_SPHERE = 2,
    };
}
