namespace Dorlavio.Common.Domain;

/// <summary>
/// How a raw event links to its customer. NA = 0 is the unset default.
/// </summary>
public enum RawEventLinkType
{
    NA = 0,
}
