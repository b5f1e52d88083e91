/*
 * Defines two winding orders: counterclockwise is 1 and clockwise is 2.
 */
namespace OctaneUI
{
    enum WindingOrder
    {
        WINDING_COUNTERCLOCKWISE = 1,
        WINDING_CLOCKWISE = 2,
    };
}
