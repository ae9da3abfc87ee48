/*
 * Pairs an optional condition list with an optional name-to-decimal map and a flag; both
 * collections start null rather than empty, so readers must null-check them.
 */
#nullable enable
using System.Collections.Generic;
namespace Dorlavio.Common.BrandConfigs;

public class CalculatedFormulaNode
{
    public List<CalculatedFormulaCondition>? Conditions { get; set; } = null;
    public Dictionary<string, decimal>? Formula { get; set; } = null;
    public bool ZeroNegativeValues { get; set; }
}
