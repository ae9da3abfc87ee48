/*
 * Pairs a start date with a string map; StartDate is DateTime.MinValue when unset.
 */
#nullable enable
using System;
using System.Collections.Generic;
namespace Dorlavio.Common.BrandConfigs;

public class EtlConfigDatedRecord
{
    public DateTime StartDate { get; set; }
    public Dictionary<string, string>? Values { get; set; }
}
