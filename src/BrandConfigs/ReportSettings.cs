/*
 * Defines report and column configuration. ReportColumnSettings is the full per-column record, and
 * ReportColumnSettingsAttribute carries the same sixteen IReportColumnSettings members while, as
 * an Attribute, it can be applied to code elements. ReportColumnTypeEx maps five CLR types to
 * ReportColumnType and throws for any other. ReportSettings gathers column, drill-down and filter
 * settings for one named report.
 */
namespace Dorlavio.Common.BrandConfigs;

/// <summary>
/// Implements IReportColumnSettings and adds members outside the interface: the SQL source,
/// client-side structure, action settings, the ClientSide map and ColumnWidth.
/// </summary>
public class ReportColumnSettings : IReportColumnSettings {
    // Known values of ReportColumnSettings.Group

    public const string GROUP_AFFILIATE_DETAILS = "Affiliate Details";
    public const string GROUP_CUSTOMER_DETAILS  = "Customer Details";
    public const string GROUP_PERFORMANCE       = "Performance";
    public const string GROUP_COMMISSION        = "Commission";
    public const string GROUP_TRADING           = "Trading";
    public string         MasterGroups           { get; set; }
    public bool           CheckedByDefault       { get; set; }
    public string         Name                   { get; set; }
    public PerformanceParamClass  Class          { get; set; }
    public string         Tooltip                { get; set; }
    public string         Group                  { get; set; }
    public bool           Selectable             { get; set; }
    /// <summary>
    /// Selectable is false on a new ReportColumnSettings but true on a new
    /// ReportColumnSettingsAttribute, so the two defaults differ when it is not set.
    /// </summary>
    public bool           IsAdvance              { get; set; }
    public ReportColumnType     ColumnType       { get; set; }
    public ReportColumnCurrencyType CurrencyType   { get; set; }
    public int            Digits                 { get; set; }
    public bool           HasTotals              { get; set; }
    public ReportTotalsType TotalsType           { get; set; }

    /// <summary>
    /// SqlColumn and SqlTable are plain strings that start null.
    /// </summary>
    public string         SqlColumn              { get; set; }
    public string         SqlTable               { get; set; }

    public string ClientSideColumnStructure      { get; set; }
    public int    Order                          { get; set; }
    public bool   Hidden                         { get; set; }
    public int[]  BrandsFilter                   { get; set; }

    public ReportColumnActionType ActionType     { get; set; }
    public ReportColumnActionView ActionView     { get; set; }
    public string                 AngularComponent    { get; set; }
    public string                 ActionLink     { get; set; }
    public string                 ActionTitle    { get; set; }
    
    public Dictionary<string,string> ClientSide  { get; set; }

    /// <summary>
    /// A column with no explicit width gets 150, the same default the attribute uses.
    /// </summary>
    public int ColumnWidth { get; set; } = 150;
}

public static class ReportColumnTypeEx {
    /// <summary>
    /// Compares by exact Type identity, so related types do not match: typeof(int?) is
    /// Nullable&lt;int&gt;, falls through every check and throws, and so do typeof(long) and
    /// typeof(double). A null type fails every comparison and then throws NullReferenceException
    /// when type.Name is read.
    /// </summary>
    public static ReportColumnType ToReportColumnType(this Type type) {
        if (type == typeof(int)) {
            return ReportColumnType.Int;
        }

        if (type == typeof(string)) {
            return ReportColumnType.String;
        }

        if (type == typeof(decimal)) {
            return ReportColumnType.Decimal;
        }

        // DateTime maps to DateTime, not Date; this method returns only Int, String, Decimal,
        // DateTime or Boolean.
        if (type == typeof(DateTime)) {
            return ReportColumnType.DateTime;
        }

        if (type == typeof(bool)) {
            return ReportColumnType.Boolean;
        }

        // Unsupported types end here with a general Exception naming the type, e.g.
        // "ToReportColumnType - type Int64 not supported" for long.
        throw new Exception("ToReportColumnType - type " + type.Name + " not supported");
    }
}

public enum ReportColumnCurrencyType {
    NA                       = 0,
    MainCurrency             = 1,
    BrandCurrency            = 2,
    AffiliateCurrency        = 3,
}

public enum ReportColumnActionType {
    NA                        = 0,
    LinkDialog                = 1,
    Component                 = 2,
}

public enum ReportColumnActionView {
    NA                        = 0,
    Table                     = 1,
    Chart                     = 2,
    Custom                    = 3,
    DealsHistory              = 4,
}

/// <summary>
/// Sixteen members shared by ReportColumnSettings and ReportColumnSettingsAttribute; code written
/// against this interface cannot reach ColumnWidth, the SQL members or the action members.
/// </summary>
public interface IReportColumnSettings {
    string         MasterGroups           { get; set; }
    bool           CheckedByDefault       { get; set; }
    string         Name                   { get; set; }
    PerformanceParamClass         Class   { get; set; }
    string         Tooltip                { get; set; }
    string         Group                  { get; set; }
    bool           Selectable             { get; set; }
    bool           IsAdvance              { get; set; }
    ReportColumnType     ColumnType       { get; set; }
    ReportColumnCurrencyType CurrencyType { get; set; }
    int            Digits                 { get; set; }
    bool           HasTotals              { get; set; }
    ReportTotalsType TotalsType           { get; set; }
    int            Order                  { get; set; }
    bool           Hidden                 { get; set; }
    int[]          BrandsFilter           { get; set; }
}

/// <summary>
/// Beyond the interface it adds only ColumnWidth, which starts at 150.
/// </summary>
public class ReportColumnSettingsAttribute : Attribute, IReportColumnSettings
{
    public string         MasterGroups           { get; set; }
    public bool           CheckedByDefault       { get; set; }
    public string         Name                   { get; set; }
    public PerformanceParamClass  Class          { get; set; }
    public string         Tooltip                { get; set; }
    public string         Group                  { get; set; }
    public bool           Selectable             { get; set; } = true;
    public bool           IsAdvance              { get; set; }
    public ReportColumnType     ColumnType       { get; set; }
    public ReportColumnCurrencyType CurrencyType { get; set; }
    public int            Digits                 { get; set; }
    public bool           HasTotals              { get; set; }
    public ReportTotalsType TotalsType           { get; set; }
    public int            Order                  { get; set; }
    public bool           Hidden                 { get; set; }
    public int[]          BrandsFilter           { get; set; }
    public int ColumnWidth { get; set; } = 150;
}

/// <summary>
/// ColumnsSettings and DrillDownBy hold full ReportColumnSettings objects, whereas
/// ReportSelections.DrillDownBy holds only strings; every member here starts null.
/// </summary>
public class ReportSettings
{
    public string                                Name             { get; set; }
    public Dictionary<string,string>             ClientSideFeatures{ get; set; }
    public List<ReportColumnSettings>            ColumnsSettings  { get; set; }
    public List<ReportColumnSettings>            DrillDownBy      { get; set; }
    public string                                AggerationByField{ get; set; }
    public List<ReportFilterSettings>            FiltersSettings  { get; set; }
    public ReportVisualSettings                  VisualSettings   { get; set; }
    public string                                SystemCurrency   { get; set; }
}

/// <summary>
/// FilterType on ReportFilterSettings uses these values; NA (0) is the unset default.
/// </summary>
public enum ReportFilterType
{
    NA                = 0,
    DateRange         = 1,
    SelectList        = 2,
    SelectListMulti   = 3,
    AutoComplete      = 4,
    AutoCompleteMulti = 5,
    Input             = 6
}
