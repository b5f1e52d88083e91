/*
 * Defines three subdivision schemes, numbered one through three.
 */
namespace OctaneUI
{
    enum SubDivSchemeType
    {
        SUBDIV_CATMARK = 1,
        SUBDIV_LOOP = 2,
        SUBDIV_BILINEAR = 3,
    };
}
