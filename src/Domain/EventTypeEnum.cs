namespace Dorlavio.Common.Domain;

/// <summary>
/// Kind of a raw event. NA = 0 is the unset default.
/// </summary>
public enum EventTypeEnum
{
    NA = 0,
}
