/*
 * Menu entry for a report; being a record, two instances with equal property values compare equal.
 */
namespace Dorlavio.Common.BrandConfigs;

public record ReportingMenuItem
{
    public string ReportId { get; set; }
    public string Category { get; set; }
    public string Icon { get; set; }
    public string Color { get; set; }
    public int Order { get; set; }
}
