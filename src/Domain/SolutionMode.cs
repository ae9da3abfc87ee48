/*
 * Solution modes numbered 0 to 4, with NA as the zero default.
 */
namespace Dorlavio.Common.Domain;

public enum SolutionMode
{
    NA                  = 0,
    ForAdvertisers      = 1,
    ForNetworks         = 2,
    ForLeadDistribution = 3,
    ForMcpReview        = 4,
}
