/*
 * Mutable settings object that AppSettingsLogic binds from JSON, then completes with paths,
 * configuration and Mongo credentials. Alongside its data it offers small helpers: a feature
 * lookup, a composite secret string and a params flag check.
 */
#nullable enable
using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;

using BaseDal.Models;

using BaseWebApi;

using Microsoft.Extensions.Configuration;

using Proline.CommonUtils.Misc;

namespace Dorlavio.Common.Domain;

public class TenantAppSettings : ITenantAppSettings
{
    public string? Name { get; set; }
    public string? AssemblyReplacmentName { get; set; }
    
    // Database settings.
    public MongoConfig? AffProgramDbSettings { get; set; }
    public MongoConfig? TrackingDbSettings { get; set; }
    public MongoConfig? PerformanceDbSettings { get; set; }
    public MongoConfig? EtlManualInputDbSettings { get; set; }
    public MongoConfig? SnapshotsDbSettings { get; set; }
    public MongoConfig? JournalDbSettings { get; set; }
    
    public MongoConfig? EtlEventsDbSettings { get; set; }
    public MongoConfig? EtlRawDbSettings { get; set; }

    public MongoConfig? ReportingDbSettings { get; set; }
    
    public string? CommonAppDataPath { get; set; }
    public string? DomainAppDataPath { get; set; }
    
    public string? IntegrationProviderName { get; set; }
    
    public string? MongoBinPath { get; set; }
    public string? MongoUserName { get; set; }
    public string? MongoEncPassword { get; set; }

    public string? WebApiSecret { get; set; }
    public Dictionary<string, string>? Params { get; set; }
    public Dictionary<string, bool>? FeatureFlags { get; set; }
    public SolutionMode SolutionMode { get; set; }

    public string? LoggerBaseFolder { get; set; }

    public string? SqlReportingConnectionString { get; set; }

    /// <summary>
    /// Returns the process's current working directory, which can differ from the assembly's
    /// folder.
    /// </summary>
    public static string GetAssemblyPath()
    {
        return Directory.GetCurrentDirectory();
    }

    /// <summary>
    /// A null map or missing flag counts as enabled; only an explicit false disables, e.g. a map of
    /// X to false turns X off while Y stays on.
    /// </summary>
    public bool IsFeatureEnabled(string feature) =>
        FeatureFlags?.TryGetValue(feature, out bool value) == true ? value : true;

    /// <summary>
    /// Joins secret, name and entry assembly version with dots, e.g. s.tenant.1.2.0.0; a null
    /// secret or name becomes empty text, and the result changes whenever the version does.
    /// </summary>
    public string GetWebApiSecretEx() => $"{WebApiSecret}.{Name}.{Assembly.GetEntryAssembly()!.GetName().Version}";

    /// <summary>
    /// True only when Params maps ClicksContext to exactly 1; a null map or missing key gives
    /// false.
    /// </summary>
    public bool IsClicksContextActive() => Params?.GetValueOrDefault("ClicksContext") == "1";

    // Monitoring Zabbix agent global settings.
    public ZabbixAppSettings? Zabbix { get; set; }
    
    public SMTPSettingsEntity? SmtpSettings { get; set; }
    
    public IEnumerable<string>? ExceptionRecipients { get; set; }
    
    /// <summary>
    /// Set by AppSettingsLogic to the whole built configuration, not just the AppSettings section.
    /// </summary>
    public IConfiguration? Configuration { get; set; }
    
    public int EtlOnlineDays { get; set; }
}
