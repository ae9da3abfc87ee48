/*
 * Checks how AppSettingsLogic builds a tenant's settings from JSON files in a temporary data
 * folder. It covers the order in which the files are layered, the server set chosen from the
 * environment, and the values filled in afterwards. It also covers the database credentials, the
 * cache, and the null result when a required variable is missing.
 */
using System.Reflection;
using BaseDal.Models;
using Dorlavio.Common.Domain;

namespace Dorlavio.Common.Tests;

/// <summary>
/// AppSettingsLogic reads process-wide environment variables and keeps a static cache, so these
/// tests stay in one class (run one at a time), each with its own data folder and tenant name.
/// </summary>
public class AppSettingsLogicTests : IDisposable
{
    // "demo-password", written by the README's openssl line with the stand-in's default key.
    private const string EncryptedPassword = "U2QykDIdO26bXxYft4x/kjBrKYyamiEW0yvPswCfPk2=";

    /// <summary>
    /// xUnit makes a new instance for every test, so each test gets its own folder here and Dispose
    /// removes it.
    /// </summary>
    private readonly string dataFolder = Directory.CreateTempSubdirectory("dorlavio-settings-").FullName;
    private readonly string tenant = "tenant-" + Guid.NewGuid().ToString("N");

    public AppSettingsLogicTests()
    {
        Environment.SetEnvironmentVariable("ASPNETCORE_DYNAMIC_DATA_PATH", dataFolder);
        Environment.SetEnvironmentVariable("ASPNETCORE_DYNAMIC_DEFAULT_TENANT", tenant);
        Environment.SetEnvironmentVariable("ASPNETCORE_ENVIRONMENT", "Staging");
        // The variables are process-wide, so a server set left by an earlier theory case is
        // cleared before each test.
        Environment.SetEnvironmentVariable("ASPNETCORE_ENVIRONMENT_SERVERSET", null);
    }

    public void Dispose() => Directory.Delete(dataFolder, true);

    private void Write(string file, string appSettings)
    {
        string path = Path.Combine(dataFolder, file);
        Directory.CreateDirectory(Path.GetDirectoryName(path)!);
        File.WriteAllText(path, "{ \"AppSettings\": " + appSettings + " }");
    }

    /// <summary>
    /// The layers, lowest first: Common base, Common for the environment, Common server set, that
    /// set for the environment, tenant base, tenant for the environment, and the file beside the
    /// running binaries.
    /// </summary>
    [Fact]
    public void GetAppSettings_LayersTheFilesInOrderAndFillsTheRest()
    {
        // Layer n sets the keys Ln to L7, so each key keeps the number of the last layer that sets it.
        static string Layer(int n) =>
            "{ \"Params\": {" + string.Join(",", Enumerable.Range(n, 8 - n).Select(i => $"\"L{i}\": \"{n}\"")) + "} }";
        // An environment of its own, so that the service's file beside the tests touches no other test.
        string environment = "Env" + Guid.NewGuid().ToString("N");
        Environment.SetEnvironmentVariable("ASPNETCORE_ENVIRONMENT", environment);
        // Layer(3) gives the keys L3 to L7, all set to "3". Key Li is set only by layers 1 to i,
        // so reading "i" for every i shows that each later file overrides the earlier ones.
        Write("Common/appsettings.json", Layer(1));
        Write($"Common/appsettings.{environment}.json", Layer(2));
        // Set1 is the one read because the server set is cleared and the environment is not
        // Production.
        Write("Common/appsettings.Set1.json", Layer(3));
        Write($"Common/appsettings.Set1_{environment}.json", Layer(4));
        Write($"{tenant}/appsettings.json", Layer(5));
        Write($"{tenant}/appsettings.{environment}.json", Layer(6));
        // This layer lies outside the data folder, so Dispose does not remove it and the finally
        // block deletes it.
        string serviceFile = Path.Combine(AppContext.BaseDirectory, $"appsettings.{environment}.json");
        File.WriteAllText(serviceFile, "{ \"AppSettings\": " + Layer(7) + " }");
        try
        {
            TenantAppSettings settings = AppSettingsLogic.GetAppSettings<TenantAppSettings>(tenant);

            Assert.Equal(["1", "2", "3", "4", "5", "6", "7"], Enumerable.Range(1, 7).Select(i => settings.Params![$"L{i}"]));
            Assert.Equal("1", settings.Configuration!["AppSettings:Params:L1"]);
            // No file sets these, so they are the values GetAppSettings fills in: the tenant and
            // Common folders under the data path, the tenant name, and the entry assembly's name.
            Assert.Equal(Path.Combine(dataFolder, tenant), settings.DomainAppDataPath);
            Assert.Equal(Path.Combine(dataFolder, "Common"), settings.CommonAppDataPath);
            Assert.Equal(tenant, settings.Name);
            Assert.Equal(Assembly.GetEntryAssembly()!.GetName().Name, settings.AssemblyReplacmentName);
        }
        finally
        {
            File.Delete(serviceFile);
        }
    }

    [Fact]
    public void GetAppSettings_KeepsTheNamesThatTheFilesGive()
    {
        Write($"{tenant}/appsettings.json", "{ \"Name\": \"Given\", \"AssemblyReplacmentName\": \"Replacement\" }");

        TenantAppSettings settings = AppSettingsLogic.GetAppSettings<TenantAppSettings>(tenant);

        Assert.Equal("Given", settings.Name);
        Assert.Equal("Replacement", settings.AssemblyReplacmentName);
    }

    /// <summary>
    /// Production without a server set takes set 0. A blank value counts as unset, and Staging then
    /// takes set 1. An explicit 7 wins. Each set's file writes its own number, which shows which
    /// one was read.
    /// </summary>
    [Theory]
    [InlineData("Production", null, "0")]
    [InlineData("Staging", " ", "1")]
    [InlineData("Production", "7", "7")]
    public void GetAppSettings_ServerSetDefaultsByEnvironment(string environment, string? serverSet, string expected)
    {
        Environment.SetEnvironmentVariable("ASPNETCORE_ENVIRONMENT", environment);
        Environment.SetEnvironmentVariable("ASPNETCORE_ENVIRONMENT_SERVERSET", serverSet);
        foreach (string set in new[] { "0", "1", "7" })
        {
            Write($"Common/appsettings.Set{set}.json", $"{{ \"IntegrationProviderName\": \"{set}\" }}");
        }

        Assert.Equal(expected, AppSettingsLogic.GetAppSettings<TenantAppSettings>(tenant).IntegrationProviderName);
    }

    [Fact]
    public void GetAppSettings_CachesUntilInvalidated()
    {
        Write($"{tenant}/appsettings.json", "{ \"WebApiSecret\": \"first\" }");
        TenantAppSettings first = AppSettingsLogic.GetAppSettings<TenantAppSettings>(tenant);
        Write($"{tenant}/appsettings.json", "{ \"WebApiSecret\": \"second\" }");

        // The file changed after the first load, yet the cached instance comes back without a
        // reread.
        Assert.Same(first, AppSettingsLogic.GetAppSettings<TenantAppSettings>(tenant));

        AppSettingsLogic.Invalidate(tenant);

        Assert.Equal("second", AppSettingsLogic.GetAppSettings<TenantAppSettings>(tenant).WebApiSecret);
    }

    [Fact]
    public void GetAppSettings_DefaultTenantWithOrWithoutItsFiles()
    {
        Write("Common/appsettings.json", "{ \"WebApiSecret\": \"common\" }");
        Write($"{tenant}/appsettings.json", "{ \"WebApiSecret\": \"tenant\" }");

        // With no argument, the default tenant is used and its files are layered. With false, only
        // the Common files are read, yet Name is still the default tenant.
        TenantAppSettings withTenant = AppSettingsLogic.GetAppSettings<TenantAppSettings>();
        TenantAppSettings withoutTenant = AppSettingsLogic.GetAppSettings<TenantAppSettings>(false);

        Assert.Equal("tenant", withTenant.WebApiSecret);
        Assert.Equal("common", withoutTenant.WebApiSecret);
        Assert.Equal(tenant, withoutTenant.Name);
    }

    [Theory]
    [InlineData("ASPNETCORE_DYNAMIC_DATA_PATH")]
    [InlineData("ASPNETCORE_DYNAMIC_DEFAULT_TENANT")]
    [InlineData("ASPNETCORE_ENVIRONMENT")]
    public void GetAppSettings_MissingVariableGivesNull(string variable)
    {
        Write("Common/appsettings.json", "{ \"WebApiSecret\": \"common\" }");
        Environment.SetEnvironmentVariable(variable, null);
        // The message goes to Console.Out, so output is captured and the old writer is restored in
        // finally, even when the assertion fails.
        TextWriter console = Console.Out;
        StringWriter output = new();
        Console.SetOut(output);
        try
        {
            Assert.Null(AppSettingsLogic.GetAppSettings<TenantAppSettings>());
        }
        finally
        {
            Console.SetOut(console);
        }
        Assert.Contains($"{variable} is empty - Exit", output.ToString());
    }

    [Fact]
    public void BlankTenantNameIsRefused()
    {
        Assert.Throws<ArgumentException>(() => AppSettingsLogic.GetAppSettings<TenantAppSettings>(" "));
        Assert.Throws<ArgumentException>(() => AppSettingsLogic.Invalidate(" "));
    }

    [Fact]
    public void GetAppSettings_SetsTheDecryptedCredentialsOnEveryPresentDatabase()
    {
        // MongoUserName and the decrypted MongoEncPassword go onto each database section present,
        // even one holding empty values. JournalDbSettings is absent and stays null. With $$, only
        // doubled braces interpolate.
        Write($"{tenant}/appsettings.json", $$"""
            { "MongoUserName": "user", "MongoEncPassword": "{{EncryptedPassword}}",
              "TrackingDbSettings": { "UserName": "" }, "ReportingDbSettings": { "Password": "" } }
            """);

        TenantAppSettings settings = AppSettingsLogic.GetAppSettings<TenantAppSettings>(tenant);

        Assert.Equal(("user", "demo-password"), (settings.TrackingDbSettings!.UserName, settings.TrackingDbSettings.Password));
        Assert.Equal(("user", "demo-password"), (settings.ReportingDbSettings!.UserName, settings.ReportingDbSettings.Password));
        Assert.Null(settings.JournalDbSettings);
    }

    [Fact]
    public void GetAppSettings_LeavesTheCredentialsWithoutAnEncryptedPassword()
    {
        // Without MongoEncPassword the shared user name is not applied: the section keeps its own
        // user name and Password stays null.
        Write($"{tenant}/appsettings.json", "{ \"MongoUserName\": \"user\", \"TrackingDbSettings\": { \"UserName\": \"own\" } }");

        MongoConfig tracking = AppSettingsLogic.GetAppSettings<TenantAppSettings>(tenant).TrackingDbSettings!;

        Assert.Equal(("own", null), (tracking.UserName, tracking.Password));
    }

    [Fact]
    public void LoadedSettingsAnswerTheirQuestions()
    {
        Write($"{tenant}/appsettings.json", """
            { "WebApiSecret": "secret", "FeatureFlags": { "Off": false }, "Params": { "ClicksContext": "1" } }
            """);

        TenantAppSettings settings = AppSettingsLogic.GetAppSettings<TenantAppSettings>(tenant);

        Assert.False(settings.IsFeatureEnabled("Off"));
        Assert.True(settings.IsClicksContextActive());
        // The extended secret joins WebApiSecret, the tenant name and the entry assembly's version
        // with dots.
        Assert.Equal($"secret.{tenant}.{Assembly.GetEntryAssembly()!.GetName().Version}", settings.GetWebApiSecretEx());
        Assert.Equal(Directory.GetCurrentDirectory(), TenantAppSettings.GetAssemblyPath());
    }
}
