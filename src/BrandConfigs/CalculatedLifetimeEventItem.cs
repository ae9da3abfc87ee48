/*
 * Holds one computed lifetime-event entry: condition values, geo and customer-attribute sets, an
 * entitlement flag, conditions and an optional nested SubNode.
 */
namespace Dorlavio.Common.BrandConfigs;

public class CalculatedLifetimeEventItem
{
    public List<decimal> ConditionParamsValues { get; set; }
    public HashSet<string> GeoGroup { get; set; }
    public Dictionary<string, HashSet<String>> CustomerAttributes { get; set; }
    public bool IsEntitledToLifetimeEvent { get; set; }
    public CalculatedLifetimeEventNode SubNode { get; set; }
    public List<CalculatedFormulaCondition> Conditions { get; set; }
}
