/*
 * Holds an optional status string with an IsNot negation flag.
 */
#nullable enable
namespace Dorlavio.Common.BrandConfigs;

public class CalculatedLifetimeManualStatus
{
    public bool IsNot { get; set; }
    public string? Status { get; set; }
}
