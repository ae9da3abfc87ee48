/*
 * One condition: a field name, candidate values and an operator; Values starts null, so a missing
 * list differs from an empty one.
 */
#nullable enable
using System.Collections.Generic;
namespace Dorlavio.Common.BrandConfigs;

public class EtlPerformanceEventCondition
{
    public string? FieldMap { get; set; }
    public List<string>? Values { get; set; }
    public EtlPerformanceEventConditionOp Op { get; set; }
}
