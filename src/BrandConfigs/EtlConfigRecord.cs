#nullable enable
using System;
using System.Collections.Generic;
using System.Linq;
namespace Dorlavio.Common.BrandConfigs;

public class EtlConfigRecord
{
    public string? Name { get; set; }
    public List<EtlConfigDatedRecord>? DatedValues { get; set; }

    public Dictionary<string, string>? GetValues(DateTime date)
    {
        // A null or empty list yields null rather than an empty dictionary.
        if (!(DatedValues?.Any() ?? false))
        {
            return null;
        }
        
        // Sorted by StartDate so the first entry starting on or after the date is the earliest
        // such one.
        List<EtlConfigDatedRecord> ordered = DatedValues.OrderBy(x => x.StartDate).ToList();

        foreach (EtlConfigDatedRecord configDateItem in ordered)
        {
            // Picks the first period starting on or after the date; e.g. starts 1 Jan and 1 Mar
            // with date 15 Feb returns the 1 Mar values.
            if (configDateItem.StartDate >= date)
            {
                return configDateItem.Values;
            }
        }

        // Dates after every start fall back to the latest period.
        return ordered.Last().Values;
    }
}
