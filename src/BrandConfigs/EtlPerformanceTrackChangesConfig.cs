/*
 * Holds a maximum history record count, 0 when unset, and an optional GenerateEvents string map.
 */
#nullable enable
using System.Collections.Generic;
namespace Dorlavio.Common.BrandConfigs;

public class EtlPerformanceTrackChangesConfig
{
    public int MaxHistoryRecords { get; set; }
    public Dictionary<string, string>? GenerateEvents { get; set; }
}
