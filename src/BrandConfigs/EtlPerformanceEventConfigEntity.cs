/*
 * Data holder describing one performance event: id, name and time key, AND-combined conditions,
 * many source-to-target field maps, partition counter and change-tracking settings, and customer
 * classification conditions. It has no behaviour; nearly every member is nullable, and only
 * UseInReporting has an initializer.
 */
#nullable enable
using System.Collections.Generic;
namespace Dorlavio.Common.BrandConfigs;

public class EtlPerformanceEventConfigEntity
{
    public string? Id { get; set; }
    public string? EventName { get; set; }
    public string? EventTimeKey { get; set; }

    // AND conditions, if more groups are needed OR conditions should be introduced.
    public List<EtlPerformanceEventCondition>? Conditions { get; set; }

    public Dictionary<string, string>? ExtraDataFieldMap { get; set; }

    public Dictionary<string, string>? CountersValuesFieldMap { get; set; }

    public Dictionary<string, string>? StateValuesFieldMap { get; set; }

    public List<EtlPerformanceEventPartitionCountersConfig>? PartitionCounters { get; set; }

    public Dictionary<string, EtlPerformanceTrackChangesConfig>? TrackChanges { get; set; }

    /// <summary>
    /// Initialized to true, unlike the other flags, so it stays on unless explicitly set to false.
    /// </summary>
    public bool UseInReporting { get; set; } = true;
    
    public bool SkipEvent { get; set; }
    
    public string? CurrencyFieldMap { get; set; }

    public Dictionary<string, string>? AccountExtraDataFieldMap { get; set; }
    
    public string? RegistrationTimeFieldMap { get; set; }

    public string? SignupEventName { get; set; }
    public string? SignupPerformanceParam { get; set; }
    
    public Dictionary<string, string>? MarketingParamsFieldMap { get; set; }

    public Dictionary<string, string>? CustomerExtraKeysFieldMap { get; set; }
    public Dictionary<string, string>? CustomerAttributesFieldMap { get; set; }
    public Dictionary<string, string>? ClickAttributesFieldMap { get; set; }

    /// <summary>
    /// Each is a single condition, not a list, and is null when not configured.
    /// </summary>
    public EtlPerformanceEventCondition? IsTestCustomer { get; set; }
    public EtlPerformanceEventCondition? IsDisqualifiedCustomer { get; set; }
    public bool IgnoreIsDormantCustomer { get; set; }
}
