/*
 * Defines two position modes with explicit values 1 and 3.
 */
namespace OctaneUI
{
    enum PositionType
    {
        POSITION_GLOBAL = 1,
        POSITION_OBJECT = 3,
    };
}
