/*
 * Named date ranges for activity filters, numbered from 1 with no zero member, so
 * default(FilterActivityRangeEnum) is 0 and matches no name.
 */
namespace Dorlavio.Common.Common;

public enum FilterActivityRangeEnum
{
    CustomDateRange  = 1,
    QuartersOfYear   = 2,
    Yesterday        = 3,
    LastSevenDays    = 4,
    LastWeek         = 5,
    ThisMonth        = 6,
    LastMonth        = 7,
    ThisYear         = 8,
    LastYear         = 9,
    SinceEver        = 10,
    Today            = 11,
    ThisWeek         = 12,
}
