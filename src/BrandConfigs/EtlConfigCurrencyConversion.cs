/*
 * Record of four field names; as a record, two instances holding equal names compare equal by
 * value.
 */
namespace Dorlavio.Common.BrandConfigs;

public record EtlConfigCurrencyConversion
{
    public string? OriginCurrencyFieldName { get; set; }
    public string? OriginAmountFieldName { get; set; }
    public string? TargetCurrencyFieldName { get; set; }
    public string? FieldNameToSaveTargetCurrency { get; set; }
}
