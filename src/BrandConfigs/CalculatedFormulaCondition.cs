/*
 * Settable data holder for one comparison: a parameter-source kind, a comparison operator, an
 * optional parameter name and a decimal value to compare against.
 */
namespace Dorlavio.Common.BrandConfigs;

public class CalculatedFormulaCondition
{        
    public enum ParamFunctionType
    {
        FromEvent = 1,
        FromTotals = 2,
        FromTotalsWithoutToday = 3,
        FromTotalsWithEvent = 4,
        
        DiffDays = 11,
        DiffWeeks = 12,
        DiffMonths = 13,
    }        
    /// <summary>
    /// Neither enum has a 0 member, so an unset property holds 0, which matches no named value.
    /// </summary>
    public ParamFunctionType ParamFunction { get; set; }
    public enum OperatorType
    {
        Equal = 1,
        NotEqual = 2,
        GreaterThan = 3,
        GreaterEqual = 4,
        LessThan = 5,
        LessEqual = 6,
    }
    public OperatorType Operator { get; set; }
    public string? ParamName { get; set; }
    public decimal ConditionValue { get; set; }
}
