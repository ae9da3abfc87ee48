/*
 * Builds, caches and invalidates strongly typed per-tenant settings objects. Both public getters
 * funnel into GetAppSettingsCore, which resolves the data folder, tenant and environment from
 * environment variables, layers up to eight optional JSON files from common to tenant to service
 * level, binds the AppSettings section to T, fills derived paths and names, and injects a
 * decrypted Mongo credential into MongoConfig properties. Results sit in a shared concurrent
 * dictionary keyed by tenant, type and the tenant-file flag, so later calls return the same
 * instance until Invalidate drops that tenant. A missing required environment variable makes the
 * getters return null instead of throwing.
 */
#nullable enable
using System;
using System.Collections.Concurrent;
using System.IO;
using System.Linq;
using System.Reflection;

using BaseDal.Models;

using BaseWebApi;

using Microsoft.Extensions.Configuration;

using Proline.CommonUtils.Misc;

namespace Dorlavio.Common.Domain;

public static class AppSettingsLogic
{
    /// <summary>
    /// Shared by all callers and threads; the key includes the settings type and the tenant-file
    /// flag, so one tenant can have several cached objects, one per combination.
    /// </summary>
    private static ConcurrentDictionary<(string TenantName, Type AppSettingsType, bool LoadAppTenantSettings), object> SettingsMap = new ();

    // Loads the default tenant settings.
    public static T GetAppSettings<T>(bool includeAppTenantSettings = true) where T : TenantAppSettings, new() =>
        GetAppSettingsCore<T>(null, includeAppTenantSettings);

    /// <summary>
    /// Rejects null, empty or whitespace names, whereas the parameterless overload passes null and
    /// so falls back to the default-tenant variable.
    /// </summary>
    public static T GetAppSettings<T>(string? tenantName, bool includeAppTenantSettings = true) where T : TenantAppSettings, new()
    {
        if (string.IsNullOrWhiteSpace(tenantName))
        {
            throw new ArgumentException("Tenant name is required.", nameof(tenantName));
        }

        return GetAppSettingsCore<T>(tenantName, includeAppTenantSettings);
    }

    public static void Invalidate(string tenantName)
    {
        if (string.IsNullOrWhiteSpace(tenantName))
        {
            throw new ArgumentException("Tenant name is required.", nameof(tenantName));
        }

        // Keys on a ConcurrentDictionary is a snapshot, so removing inside the loop does not
        // throw; every type and flag variant for the tenant is dropped, matched by exact
        // case-sensitive comparison.
        foreach ((string TenantName, Type AppSettingsType, bool LoadAppTenantSettings) key in SettingsMap.Keys)
        {
            if (key.TenantName == tenantName)
            {
                SettingsMap.TryRemove(key, out _);
            }
        }
    }

    private static T GetAppSettingsCore<T>(string? tenantName, bool includeAppTenantSettings) where T : TenantAppSettings, new()
    {
        Type appSettingsType = typeof(T);
        
        // Checked before the cache lookup because paths need it; a missing variable yields null,
        // not an exception, despite the non-nullable return type.
        string? environmentDataFolder = ValidateExistenceEnvironmentVariable("ASPNETCORE_DYNAMIC_DATA_PATH");
        if (environmentDataFolder == null)
        {
            return null!;
        }
        
        // A caller-supplied tenant wins; only null reads the default-tenant variable. The resolved
        // name goes into the key, so default and explicit requests for the same tenant share one
        // entry.
        string? environmentDomain = tenantName ?? ValidateExistenceEnvironmentVariable("ASPNETCORE_DYNAMIC_DEFAULT_TENANT");
        if (environmentDomain == null)
        {
            return null!;
        }

        (string TenantName, Type AppSettingsType, bool LoadAppTenantSettings) domainSettingsKey = (environmentDomain, appSettingsType, includeAppTenantSettings);
        // A hit returns the stored object itself, so callers share one mutable instance; the cast
        // holds because the key includes typeof(T).
        if (SettingsMap.TryGetValue(domainSettingsKey, out object? existingDomainSettings))
        {
            return (T)existingDomainSettings;
        }
        
        // Read only on a cache miss, so changing this variable later does not affect settings
        // already cached.
        string? environmentName = ValidateExistenceEnvironmentVariable("ASPNETCORE_ENVIRONMENT");
        if (environmentName == null)
        {
            return null!;
        }

        string environmentServerSet = Environment.GetEnvironmentVariable("ASPNETCORE_ENVIRONMENT_SERVERSET") ?? "";
        // An empty or whitespace server set falls back to 0 in Production and 1 otherwise; e.g.
        // Staging with no variable selects the Set1 files.
        environmentServerSet = !string.IsNullOrWhiteSpace(environmentServerSet) ? environmentServerSet : environmentName == "Production" ? "0" : "1";

        // Common layer order: base, environment, server set, then server set with environment,
        // e.g. appsettings.Set1_Staging.json.
        string commonAppsettings = Path.Combine(environmentDataFolder, "Common", "appsettings.json");
        string commonAppsettingsEnv = Path.Combine(environmentDataFolder, "Common", "appsettings." + environmentName + ".json");
        string commonServerSetAppsettings = Path.Combine(environmentDataFolder, "Common", "appsettings.Set" + environmentServerSet + ".json");
        string commonServerSetAppsettingsEnv = Path.Combine(environmentDataFolder, "Common", $"appsettings.Set{environmentServerSet}_{environmentName}.json");
        
        string domainAppsettings = Path.Combine(environmentDataFolder, environmentDomain, "appsettings.json");
        string domainAppsettingsEnv = Path.Combine(environmentDataFolder, environmentDomain, "appsettings." + environmentName + ".json");

        // Relative names, resolved by the configuration builder's default file provider rather
        // than under the data folder.
        string serviceAppsettings = "appsettings.json";
        string serviceAppsettingsEnv = $"appsettings.{environmentName}.json";

        Console.WriteLine($"EnvironmentTenant = {environmentDomain}");
        Console.WriteLine($"EnvironmentName = {environmentName}");
        Console.WriteLine($"EnvironmentServerSet = {environmentServerSet}");
        Console.WriteLine($"EnvironmentMtProcessInstance = {Environment.GetEnvironmentVariable("ASPNETCORE_MT_PROCESS_INSTANCE")}");
        Console.WriteLine($"IncludeTenantAppSettings = {includeAppTenantSettings}");
        Console.WriteLine($"CommonAppsettings = {commonAppsettings}");
        Console.WriteLine($"CommonAppsettingsEnv = {commonAppsettingsEnv}");
        Console.WriteLine($"ServerSetAppsettings = {commonServerSetAppsettings}");
        Console.WriteLine($"ServerSetAppsettingsEnv = {commonServerSetAppsettingsEnv}");
        Console.WriteLine($"TenantAppsettings = {(includeAppTenantSettings ? domainAppsettings : "Skipped")}");
        Console.WriteLine($"TenantAppsettingsEnv = {(includeAppTenantSettings ? domainAppsettingsEnv : "Skipped")}");
        Console.WriteLine($"ServiceAppsettings = {serviceAppsettings}");
        Console.WriteLine($"ServiceAppsettingsEnv = {serviceAppsettingsEnv}");

        // Later files override keys from earlier ones, so service files beat tenant files, which
        // beat common files. All are optional, so a missing file is skipped, and edits after
        // building are not picked up.
        IConfigurationBuilder baseSettingsConfiguration = new ConfigurationBuilder()
            .AddJsonFile(commonAppsettings, reloadOnChange: false, optional: true)
            .AddJsonFile(commonAppsettingsEnv, reloadOnChange: false, optional: true)
            .AddJsonFile(commonServerSetAppsettings, reloadOnChange: false, optional: true)
            .AddJsonFile(commonServerSetAppsettingsEnv, reloadOnChange: false, optional: true);
        
        // AddJsonFile returns the same builder it mutates, so the result can be ignored; skipping
        // this leaves only the common and service layers.
        if (includeAppTenantSettings)
        {
            baseSettingsConfiguration.AddJsonFile(domainAppsettings, reloadOnChange: false, optional: true).AddJsonFile(domainAppsettingsEnv, reloadOnChange: false, optional: true);
        }

        IConfiguration finalConfigurationSettings = baseSettingsConfiguration
                                                    .AddJsonFile(serviceAppsettings, reloadOnChange: false, optional: true)
                                                    .AddJsonFile(serviceAppsettingsEnv, reloadOnChange: false, optional: true)
                                                    .Build();

        // Only the AppSettings section binds onto T; the full configuration is attached next so
        // callers can read other sections.
        T appSettings = finalConfigurationSettings.GetSection("AppSettings").Get<T>()!;
        appSettings.Configuration = finalConfigurationSettings;
        appSettings.DomainAppDataPath = Path.Combine(environmentDataFolder, environmentDomain);
        appSettings.CommonAppDataPath = Path.Combine(environmentDataFolder, "Common");

        // Name falls back to the tenant name, and the replacement name below to the entry
        // assembly's name, when the JSON leaves them empty.
        if (string.IsNullOrEmpty(appSettings.Name))
        {
            appSettings.Name = environmentDomain;
        }

        if (string.IsNullOrEmpty(appSettings.AssemblyReplacmentName))
        {
            appSettings.AssemblyReplacmentName = Assembly.GetEntryAssembly()!.GetName()!.Name!;
        }

        // Applied only when both user name and encrypted password are set; the password is
        // decrypted once and copied into each non-null public property of T, including inherited
        // ones, whose declared type is exactly MongoConfig.
        if (!string.IsNullOrEmpty(appSettings.MongoUserName) && !string.IsNullOrEmpty(appSettings.MongoEncPassword))
        {
            string mongoDbPassword = EncryptionUtils.Decrypt(appSettings.MongoEncPassword, null)!;
            
            Type typeOfMongoConfig = typeof(MongoConfig);
            PropertyInfo infoUsername = typeOfMongoConfig.GetProperty("UserName")!;
            PropertyInfo infoPassword = typeOfMongoConfig.GetProperty("Password")!;
            
            // Search for MongoConfig property fields from the entire AppSettings.
            foreach (PropertyInfo propertyInfo in appSettingsType.GetProperties().Where(p => p.PropertyType == typeOfMongoConfig).ToList())
            {
                // Seek the inner instances of MongoConfig class.
                object? mongoConfigurationInstance = propertyInfo.GetValue(appSettings);
                // A property whose JSON section is absent stays null and is skipped rather than
                // created.
                if (mongoConfigurationInstance != null)
                {
                    infoUsername.SetValue(mongoConfigurationInstance, appSettings.MongoUserName);
                    infoPassword.SetValue(mongoConfigurationInstance, mongoDbPassword);
                }
            }
        }

        // If two threads build concurrently, TryAdd keeps the first stored object, while this call
        // still returns its own, so those two callers hold different instances.
        SettingsMap.TryAdd(domainSettingsKey, appSettings);

        return appSettings;
    }

    /// <summary>
    /// Returns the variable's value or null; on null it prints a red console message and restores
    /// the previous colour. An empty string counts as present.
    /// </summary>
    private static string? ValidateExistenceEnvironmentVariable(string envVarName)
    {
        string? result = Environment.GetEnvironmentVariable(envVarName);
        if (result == null)
        {
            ConsoleColor prevColor = Console.ForegroundColor;
            Console.ForegroundColor = ConsoleColor.Red;
            Console.WriteLine($"{envVarName} is empty - Exit");
            Console.ForegroundColor = prevColor;
        }
        
        return result;
    }
}
