/*
 * Period granularities; Hourly is 5, after Yearly, so numeric order is not duration order.
 */
namespace Dorlavio.Common.Common;

public enum PeriodType
{
    NA         = 0,
    Daily      = 1,
    Weekly     = 2,
    Monthly    = 3,
    Yearly     = 4,
    Hourly     = 5
}
