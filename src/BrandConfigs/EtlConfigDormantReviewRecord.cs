/*
 * Data holder for one rule: id, event name and time key, conditions, lifetime event names to skip,
 * decimal percentage and hours, and an all-affiliates flag.
 */
using System.Collections.Generic;
namespace Dorlavio.Common.BrandConfigs;

public class EtlConfigDormantReviewRecord
{
    public string? Id { get; set; }
    
    public string? EventName { get; set; }
    public string? EventTimeKey { get; set; }

    public List<EtlPerformanceEventCondition>? Conditions { get; set; }

    public List<string>? SkipForLifetimeEvents { get; set; }

    public decimal Percentage { get; set; }
    public decimal DurationHours { get; set; }

    public bool ApplyForAllAffiliates { get; set; }
}
