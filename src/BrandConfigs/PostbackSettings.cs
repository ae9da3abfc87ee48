/*
 * Postback configuration: a record with an effective-after date, event kind, roles, event name and
 * string maps, plus the PosbackEventType enum.
 */
namespace Dorlavio.Common.BrandConfigs;

public class PostbacksSettingsRecord
{
    public string PostbackName { get; set; }
    /// <summary>
    /// EffectiveAfter reads DateTime.MinValue when never set.
    /// </summary>
    public DateTime EffectiveAfter { get; set; }
    public PosbackEventType PosbackEventType { get; set; }
    public HashSet<string> Roles { get; set; }
    public string EventName { get; set; }
    public string WithParam { get; set; }
    public Dictionary<string, string> WithExtraData { get; set; }
    public Dictionary<string, string> Params { get; set; }
    public string CommissionGroup { get; set; }
}

public enum PosbackEventType
{
    NA            = 0,
    LifetimeEvent = 1,
    Activity      = 2,
}
