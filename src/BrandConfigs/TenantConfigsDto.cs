/*
 * Gathers a tenant's whole configuration into one transfer object: performance parameters, ETL
 * event, report, mapping, lookup, manual-event, raw-event and dormant-review records, postback and
 * webhook settings, and reporting column, handler and menu settings. Most members are string-keyed
 * dictionaries of the record types from BrandConfigs and Domain, and every member starts null.
 */
using Dorlavio.Common.Domain;

namespace Dorlavio.Common.BrandConfigs;

public class TenantConfigsDto
{
    /// <summary>
    /// SolutionMode is a plain string here, not the SolutionMode enum, so nothing in this type
    /// restricts it to that enum's members.
    /// </summary>
    public string                                   SolutionMode                 { get; set; }
    public List<string>                             IntegrationProviders          { get; set; }
    public List<PerformanceParamEntity>             PerformanceParam             { get; set; }
    public Dictionary<string, EtlPerformanceEventConfigEntity>         EtlPerformanceEvents         { get; set; }
    public Dictionary<string, EtlPerformanceFromReportConfigEntity> EtlPerformanceReportes       { get; set; }
    public List<string>                             ActivityNames                { get; set; }
    public Dictionary<string, EtlConfigAdditionalDataMappingRecord> EtlConfigAdditionalData      { get; set; }
    public Dictionary<string, EtlConfigCalculatedDataMappingRecord> EtlConfigCalculatedData      { get; set; }
    /// <summary>
    /// Three nested string-keyed dictionaries ending in a set of strings, so reaching the values
    /// takes three keys.
    /// </summary>
    public Dictionary<string, Dictionary<string, Dictionary<string, HashSet<string>>>> EtlValuesAlignmentMap { get; set; }
    public Dictionary<string, EtlConfigRecordSettings>              EtlConfigRecordSettingsData  { get; set; }
    public Dictionary<string, EtlConfigAdditionalLookupsRecord>     EtlConfigAdditionalLookupsData { get; set; }
    public Dictionary<string, EtlConfigManualEventsRecord>          EtlConfigManualEventsData    { get; set; }
    public Dictionary<string, EtlRawEventConfigEntity>              EtlRawEventConfigsData { get; set; }
    public Dictionary<string, PostbacksSettingsRecord>   PostbacksSettingsData   { get; set; }
    public Dictionary<string, WebHooksSettings>          WebHooksSettingsData    { get; set; }
    public Dictionary<string, EtlConfigDormantReviewRecord> EtlConfigDormantReviewData { get; set; }
    public ReportingSettings                             ReportingSettingsData   { get; set; }
    public Dictionary<string, ReportColumnSettings>      ReportingColumnSettings { get; set; }
    public Dictionary<string, List<String>>              ReportingHandlersColumns { get; set; }
    public Dictionary<string, ReportingMenuItem>         ReportingMenuItems      { get; set; }
}
