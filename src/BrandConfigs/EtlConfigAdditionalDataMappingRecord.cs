/*
 * Data holder naming an activity, a source and target data name, a string mapping table, and
 * settings for values absent from that table.
 */
using System.Collections.Generic;
namespace Dorlavio.Common.BrandConfigs;

public class EtlConfigAdditionalDataMappingRecord
{
    public string? ActivityName { get; set; }
    public string? SourceDataName { get; set; }
    public string? TargetDataName { get; set; }
    public bool AddUnmappedValues { get; set; }
    public string? UnmappedValue { get; set; }
    public Dictionary<string, string>? DataMappings { get; set; }
}
