/*
 * Data holder for a raw event: name, id format, time field names, parameter map, customer update
 * map, and an Enabled flag that is false unless set.
 */
#nullable enable
using System.Collections.Generic;
namespace Dorlavio.Common.BrandConfigs;

public class EtlRawEventConfigEntity
{
    public string? EventName { get; set; }
    public string? EventIdFormat { get; set; }
    public List<string>? EventsTimesNames { get; set; }
    public Dictionary<string, string>? Params { get; set; }

    public bool Enabled { get; set; }

    public Dictionary<string, string>? CustomerUpdates { get; set; }
}
