/*
 * Data holder for target items combined under a logical operator with named condition parameters;
 * collections start null, SkipForTest defaults to false and SkipForDisqualified to true.
 */
#nullable enable
using System.Collections.Generic;
namespace Dorlavio.Common.BrandConfigs;

public class CalculatedLifetimeEventNode
{
    public List<CalculatedLifetimeEventItem>? Targets { get; set; } = null;
    public bool SkipForTest { get; set; } = false;
    public bool SkipForDisqualified { get; set; } = true;
    public ConditionLogicalOperator LogicalOperator { get; set; }
    public List<string>? ConditionParamsNames { get; set; } = null;
}
