namespace Dorlavio.Common.Domain;

/// <summary>
/// Link type of a raw event. NA = 0 is the unset default.
/// </summary>
public enum RawEventLinkType
{
    NA = 0,
}
