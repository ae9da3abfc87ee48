#nullable enable
using System.Collections.Generic;
namespace Dorlavio.Common.BrandConfigs;

public class EtlConfigManualEventsRecord
{
    // AND conditions, if more groups are needed OR conditions should be introduced.
    public List<EtlPerformanceEventCondition>? Conditions { get; set; }
    public List<int>? AllowedAffiliateIds { get; set; }
    public List<EtlConfigManualEventSettings>? ManualEvents { get; set; }
}

public class EtlConfigManualEventSettings
{
    public EtlManualEventType EventType { get; set; }
}
