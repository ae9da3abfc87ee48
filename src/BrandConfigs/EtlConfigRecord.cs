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
        
        // Sorted by StartDate, latest first, so the first entry starting on or before the date is
        // the latest such one.
        List<EtlConfigDatedRecord> ordered = DatedValues.OrderByDescending(x => x.StartDate).ToList();

        foreach (EtlConfigDatedRecord configDateItem in ordered)
        {
            // Picks the period in force on the date; e.g. starts 1 Jan and 1 Mar with date 15 Feb
            // returns the 1 Jan values.
            if (configDateItem.StartDate <= date)
            {
                return configDateItem.Values;
            }
        }

        // Dates before every start fall back to the earliest period.
        return ordered.Last().Values;
    }
}
