/*
 * Pairs a config name with a string-to-string settings map; both may be null.
 */
#nullable enable
using System.Collections.Generic;
namespace Dorlavio.Common.BrandConfigs;

public class EtlConfigRecordSettings
{
    public string? ConfigName { get; set; }
    public Dictionary<string, string>? ValuesSettings { get; set; }
}
