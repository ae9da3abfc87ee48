/*
 * Data holder for partition counters: a category, the field to partition by, a default category
 * name, a mapping config name and a counter field map.
 */
using System.Collections.Generic;
namespace Dorlavio.Common.BrandConfigs;

public class EtlPerformanceEventPartitionCountersConfig
{
    public string? PartitionCategory { get; set; }
    public string? PartitionFieldMap { get; set; }
    public string? DefaultCategoryName { get; set; }
    
    public string? ConfigMappingName { get; set; }
    public Dictionary<string, string>? CountersValuesFieldMap { get; set; }
}
