/*
 * ETL performance event configuration: one record ties a report to an activity and performance
 * event, and the other defines a conditional event with an operator, column, decimal threshold,
 * format and type.
 */
using Dorlavio.Common.BrandConfigs;

namespace Dorlavio.Common.Domain;

public class EtlPerformanceFromReportConfigEntity
{
    public DateTime CurrentRecordDate             { get; set; }
    public string  ReportName                     { get; set; }
    public string  CustomerActivityName           { get; set; }
    public string  PerformanceEvent               { get; set; }
    public string  PerformanceReportColumnCountry { get; set; }
    public string DateToUseColumnName             { get; set; }
}
public class EtlPerformanceEventConfigEntity
{
    public DateTime CurrentRecordDate          { get; set; }
    public string   PerformanceEvent               { get; set; }
    /// <summary>
    /// On a new instance ConditionalOp reads Match (0), Type reads Default (0) and ConditionValue
    /// is a decimal 0.
    /// </summary>
    public EtlPerformanceEventConditionOp ConditionalOp          { get; set; }
    public string EventName { get; set; }
    public string   ConditionalColumn              { get; set; }
    public decimal  ConditionValue                 { get; set; }
    public string   PerformanceReportColumnCountry { get; set; }
    public string DateToUseColumnName             { get; set; }
    public bool IsBreakpoint { get; set; }
    public string Format { get; set; }
    public EtlPerformanceType Type { get; set; }
    public string Choicevalue { get; set; }
}
public enum EtlPerformanceType {
    Default = 0,
    DesiredValueType =1
}
