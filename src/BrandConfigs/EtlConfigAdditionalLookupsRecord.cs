/*
 * Two data holders: a record naming an activity, a lookup activity and its id with a list of
 * items, and the item type pairing a lookup key with a target key and a fallback value.
 */
using System.Collections.Generic;
namespace Dorlavio.Common.BrandConfigs;

public class EtlConfigAdditionalLookupsRecord
{
    public string? ActivityName { get; set; }
    public string? LookupActivityName { get; set; }
    public string? ActivityLookupId { get; set; }
    public List<EtlConfigAdditionalLookupsItem>? LookupItems { get; set; }
}

public class EtlConfigAdditionalLookupsItem
{
    public string? LookupDataKey { get; set; }
    public string? TargetDataKey { get; set; }
    public string? UnmappedValue { get; set; }
}
