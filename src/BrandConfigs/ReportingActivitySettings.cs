/*
 * Per-activity reporting record: a name, index names and a deal-info flag.
 */
namespace Dorlavio.Common.BrandConfigs;

public class ReportingActivitySettings
{
    public string Name { get; set; }
    public List<string> Indexes { get; set; }
    public bool PopulateDealInfo { get; set; }
}
