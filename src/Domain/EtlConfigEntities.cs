/*
 * ETL configuration records, each with a CurrentRecordDate and a Name: record settings with custom
 * columns, additional data mappings with value dependencies, lookup lists, calculated mappings,
 * dormant reviews, manual events and affected columns. The two enums choose a calculated mapping's
 * kind and which input it reads. Members are plain properties without initializers, so strings and
 * collections start null and dates at DateTime.MinValue.
 */
using System;
using System.Collections.Generic;
using Dorlavio.Common.BrandConfigs;

namespace Dorlavio.Common.Domain;

public class EtlConfigRecordSettings
{
    public DateTime CurrentRecordDate { get; set; }
    public string Name { get; set; }
    public List<string> CustomColumns { get; set; }
    public List<string> CustomColumnsDefinitions { get; set; }
    public List<string> CustomColumnsGroups { get; set; }
    public string Description { get; set; }

    public bool IsDependencyOfGroup { get; set; }
}

public class EtlConfigAdditionalDataMappingRecord
{
    public DateTime CurrentRecordDate { get; set; }
    public string Name { get; set; }
    /// <summary>
    /// ValueDependencies maps a string to a list of strings, whereas the lookup and calculated
    /// records below use a single ValueDependency string.
    /// </summary>
    public Dictionary<string, List<string>> ValueDependencies { get; set; }
    public bool AffiliateTag { get; set; }
    public string Description { get; set; }
    public bool MayIndicateCustomer { get; set; }
    public List<string> MayBeAffectedByRecordGroup { get; set; }

}

public class EtlConfigAdditionalLookupsRecord
{
    public DateTime CurrentRecordDate { get; set; }
    public string Name { get; set; }
    public string ValueDependency { get; set; }
    public Dictionary<string, string> LookupList { get; set; }
    public string Description { get; set; }
    public bool HideFromEtlList { get; set; }
}
public class EtlConfigCalculatedDataMappingRecord
{
    public DateTime CurrentRecordDate { get; set; }
    public string Name { get; set; }
    public EtlCalculatedDataMappingType Type { get; set; }
    public EtlCalculatedDataMappingInput InputValues { get; set; }
    public string ValueDependency { get; set; }
    public string FromDateValue { get; set; }
    public string ToDateValue { get; set; }
    public string ValueAlignmentAction { get; set; }
    public string Description { get; set; }
    public bool HideFromEtlList { get; set; }
    public bool IsOverridable { get; set; }
    /// <summary>
    /// Priority is a decimal, so it can hold values such as 1.5 between 1 and 2.
    /// </summary>
    public decimal Priority { get; set; }
    public bool RunBeforeOverrideCalculations { get; set; }
}

/// <summary>
/// NA is 0 and the next two members take 1 and 2 implicitly, so inserting a member before them
/// would renumber them.
/// </summary>
public enum EtlCalculatedDataMappingType {
    NA = 0,
    StringDateToDateTimeAlignment,
    LongDateAndLongHourToDateTime
}

/// <summary>
/// By implicit numbering All, NotDemo and OnlyDemo are 1, 2 and 3; NA (0) is the unset default.
/// </summary>
public enum EtlCalculatedDataMappingInput {
    NA = 0,
    All,
    NotDemo,
    OnlyDemo
}

public class EtlConfigDormantReviewRecord {
    public DateTime CurrentRecordDate { get; set; }
    public string Name { get; set; }
    public int ThresholdDays { get; set; }
    public int EvaluationPeriodDays { get; set; }
    public int ReviewFrequencyDays { get; set; }
    /// <summary>
    /// NextReviewAt and LastRunAt are nullable, so a record can hold no scheduled or past run,
    /// while the int day counts above read 0 when unset.
    /// </summary>
    public DateTime? NextReviewAt { get; set; }
    public DateTime? LastRunAt { get; set; }
    public string Status { get; set; }
    public string Description { get; set; }
    public string ConfigurationJson { get; set; }
}

public class EtlConfigManualEventsRecord
{
    public DateTime CurrentRecordDate { get; set; }
    public string Name { get; set; }
    /// <summary>
    /// ManualEventType reads NA (0) when unset; EventNames and EventNamesOff are separate lists.
    /// </summary>
    public EtlManualEventType ManualEventType { get; set; }
    public string Description { get; set; }
    public List<string> EventNames {get; set; }
    public List<string> EventNamesOff { get; set; }
    public HashSet<string> AllowedRoles { get; set; }
}

public class EtlConfigEffectedColumnRecord
{
    public DateTime CurrentRecordDate { get; set; }
    public string Name { get; set; }
    public List<string> EffectedColumns { get; set; }
    public string Description { get; set; }
}
