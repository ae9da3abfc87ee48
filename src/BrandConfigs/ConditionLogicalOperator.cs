/*
 * A two-valued operator for joining conditions, with AND stored as 0 and OR as 1.
 */
namespace Dorlavio.Common.BrandConfigs;

public enum ConditionLogicalOperator
{
    AND = 0,
    OR  = 1,
}
