/*
 * True for exactly two SolutionMode values, ForAdvertisers and ForMcpReview, and false for any
 * other.
 */
namespace Dorlavio.Common.Domain;

public static class SolutionModeExtensions
{
    public static bool ActsAsAdvertiser(this SolutionMode mode) =>
        mode is SolutionMode.ForAdvertisers or SolutionMode.ForMcpReview;
}
