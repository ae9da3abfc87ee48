/*
 * Raw event configuration: names, a dependency list, a description, a campaign flag and two enum
 * kinds.
 */
using System;
using System.Collections.Generic;

namespace Dorlavio.Common.Domain;

public class EtlRawEventConfigEntity
{
    public DateTime CurrentRecordDate { get; set; }
    public string Name { get; set; }
    public string EventName { get; set; }
    public List<string> Dependencies { get; set; }
    public string Description { get; set; }
    /// <summary>
    /// The explicit false is the same as the bool default.
    /// </summary>
    public bool AffectsCampaign { get; set; } = false;
    public EventTypeEnum EventType { get; set; }
    public RawEventLinkType EventLinkType { get; set; }
}
