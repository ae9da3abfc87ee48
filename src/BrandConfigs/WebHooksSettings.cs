/*
 * Webhook configuration: an event kind, endpoint URL, API key, delivery method, attempt and window
 * limits, free-form settings maps, an active flag and a description.
 */
namespace Dorlavio.Common.BrandConfigs;

public enum WebHookEventType
{
    Common           = 0,
    NewAffiliate     = 1,
    PaymentExecuted  = 2,
    Postback         = 3,
    PaymentRequested = 4,
}

public enum WebHookDeliveryType {
    NA               = 0,
    HttpPostJson     = 1,
    HttpGet          = 2,
}

public class WebHooksSettings
{
    /// <summary>
    /// Event reads Common (0) when unset, while DeliveryType reads NA (0), which names no delivery
    /// method.
    /// </summary>
    public WebHookEventType         Event             { get; set; }    
    public string                   Url               { get; set; }
    public string                   ApiKey            { get; set; }
    public WebHookDeliveryType      DeliveryType      { get; set; }
    /// <summary>
    /// AllowedWindowDays and MaxAttempts read 0 when not set, and IsActive reads false.
    /// </summary>
    public int                      AllowedWindowDays { get; set; }
    public int                      MaxAttempts       { get; set; }
    public Dictionary<string, string>    EventSettings    { get; set; }
    public Dictionary<string, string>     DeliverySettings { get; set; }
    public bool                     IsActive          { get; set; }
    public string                   Description       { get; set; }
}
