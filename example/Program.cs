// A short example of a service using Dorlavio.Common: loads a tenant's settings, then mints and
// checks both back-office tokens. Run it as the README says.
using Dorlavio.Common.Domain;
using Dorlavio.Common.Security;

string tenant = args.Length > 0 ? args[0] : "demo";
TenantAppSettings? settings = AppSettingsLogic.GetAppSettings<TenantAppSettings>(tenant);
if (settings == null)
{
    return 1;
}

Console.WriteLine($"Name: {settings.Name}");
Console.WriteLine($"SolutionMode: {settings.SolutionMode}");
Console.WriteLine($"Payments enabled: {settings.IsFeatureEnabled("Payments")}");
Console.WriteLine($"Tracking database user: {settings.TrackingDbSettings?.UserName}, password: {settings.TrackingDbSettings?.Password}");

// Create refuses a secret shorter than BackOfficeToken.MinimumSecretLength.
string secret = Environment.GetEnvironmentVariable(BackOfficeToken.TokenVariable) ?? "";
string serviceToken = BackOfficeToken.Create(secret, DateTimeOffset.UtcNow);
Console.WriteLine($"Service token: {BackOfficeToken.Check(serviceToken, secret, DateTimeOffset.UtcNow)}");

string brainToken = BackOfficeTokenGenerator.GenerateToken(settings.WebApiSecret!);
Console.WriteLine($"Brain token: {BackOfficeTokenGenerator.ValidateToken(brainToken, settings.WebApiSecret!)}");
return 0;
