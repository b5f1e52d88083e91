/*
 * Defines four boundary interpolation options, numbered one through four.
 */
namespace OctaneUI
{
    enum SubDivInterpolateBoundary
    {
        SUBDIV_BOUNDARY_NONE = 1,
        SUBDIV_BOUNDARY_EDGEONLY = 2,
        SUBDIV_BOUNDARY_EDGEANDCORNER = 3,
        SUBDIV_BOUNDARY_ALWAYSSHARP = 4,
    };
}
