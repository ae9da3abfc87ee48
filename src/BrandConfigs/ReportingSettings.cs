/*
 * Brand-level reporting options: activity definitions, lists of customer, click and commission
 * keys, nested per-key maps, and two fixed key constants.
 */
namespace Dorlavio.Common.BrandConfigs;

public class ReportingSettings
{
    public List<ReportingActivitySettings> Activities { get; set; }
    public List<string> CustomerExtraKeys { get; set; }
    public List<string> CustomerExtraSets { get; set; }
    public List<string> CustomerEventsKeys { get; set; }
    /// <summary>
    /// Only CustomerExtraInfoKeys starts as an empty list; every other collection here is null
    /// until assigned.
    /// </summary>
    public List<string> CustomerExtraInfoKeys { get; set; } = new();
    public List<string> ClickAttributes { get; set; }
    //Key of action(path,source,etc...) -> Keyed values for that action.
    public Dictionary<string, Dictionary<string, string>> ClickAttributesEx { get; set; }
    public bool AllowClicksByAttributes { get; set; }
    public List<string> CommissionColumns { get; set; }
    public List<string> ClickContextExtraData { get; set; }
    public List<string> ClickContextExtraKeys { get; set; }
    public List<string> ClickContextCounters { get; set; }
    public List<string> ClickContextEventCounters { get; set; }
    public Dictionary<string,Dictionary<string,string>> CommissionColumnsEx { get; set; }
    public Dictionary<string, string> DrillDownLookupsPatterns { get; set; }

    /// <summary>
    /// Fixed key strings; use the constants so lookups match exactly.
    /// </summary>
    public const string ClickAttributesExKey_SaveInClicksSummaries = "SaveInClicksSummaries";
    public const string ClickAttributesExKey_DrillDownLookup       = "DrillDownLookup";
}
