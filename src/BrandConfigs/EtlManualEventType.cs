/*
 * Manual event kinds, numbered 0 to 7, with NA as the zero default.
 */
namespace Dorlavio.Common.BrandConfigs;

public enum EtlManualEventType {
    NA = 0,
    PlaceEvent = 1,
    HoldEvent = 2,
    SetTest = 3,
    SetDisqualified = 4,
    Dormant = 5,
    Undormant = 6,
    SetIgnored = 7
}
