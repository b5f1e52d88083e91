/*
 * Defines three priority levels, numbered 0, 1 and 2 in declaration order.
 */
namespace OctaneUI
{
    enum RenderPriority
    {
        LOW,
        MEDIUM,
        HIGH,
    };
}
