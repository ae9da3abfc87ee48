/*
 * Comparison operators numbered 0 to 8, used as ConditionalOp on EtlPerformanceEventConfigEntity;
 * Match is the zero default.
 */
namespace Dorlavio.Common.BrandConfigs;

public enum EtlPerformanceEventConditionOp
{
    Match    = 0,
    Like     = 1,
    Gte      = 2,
    Gt       = 3,
    Lte      = 4,
    Lt       = 5,
    NotMatch = 6,
    NotContains = 7,
    Regex       = 8,
}
