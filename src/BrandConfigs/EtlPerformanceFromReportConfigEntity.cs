/*
 * Data holder selecting a performance event, a date range given as a period type plus integer
 * offset at each end, report selections, a column name and a row-count flag.
 */
#nullable enable
using Dorlavio.Common.Common;
namespace Dorlavio.Common.BrandConfigs;

public class EtlPerformanceFromReportConfigEntity
{
    public string? PerformaneEvent { get; set; }
    public PeriodType DateFromType { get; set; }
    public int DateFromOffset { get; set; }
    public PeriodType DateToType { get; set; }
    public int DateToOffset { get; set; }
    public ReportSelections ReportSelections { get; set; }
    public string? ColumnName { get; set; }
    public bool RowCounts { get; set; }
}
