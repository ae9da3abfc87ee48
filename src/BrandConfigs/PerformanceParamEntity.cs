/*
 * Describes one performance parameter as a plain configuration record: identity and grouping
 * strings, a class and currency type, a list of tag strings, how its value is calculated, and how
 * it shows as a report column. The Tag_ constants are fixed strings meant for the Tags list, so
 * matching depends on exact spelling. Each enum below gives every member an explicit number, and
 * its zero member is what an unset property holds. TenantConfigsDto carries a list of these
 * records as PerformanceParam.
 */
namespace Dorlavio.Common.BrandConfigs;

public class PerformanceParamEntity
{
    /// <summary>
    /// Tags is a List&lt;string&gt;, and default string equality is case-sensitive, so use these
    /// constants rather than retyped literals when adding or checking tags.
    /// </summary>
    public const string Tag_PeriodicFormula = "PeriodicFormula";
    public const string Tag_PeriodicConditions = "PeriodicConditions";
    public const string Tag_PerCustomerFormula = "PerCustomerFormula";
    public const string Tag_PerCustomerCondition = "PerCustomerCondition";
    public const string Tag_PostbackTracking = "PostbackTracking";
    public const string Tag_EventNotification = "EventNotification";
    public const string Tag_MarkupCommission = "MarkupCommission";
    public const string Tag_Caps = "Caps";

    /// <summary>
    /// Values differ from the constant names here, for example Tag_HighWaterMarkFormulaTag holds
    /// "HighWatermarkParamsFormula" with a lowercase m; the spelling inside each value, including
    /// Guranteed, is what has to match.
    /// </summary>
    public const string Tag_GuranteedParamsFormulaTag = "PerCustomerGuranteedParamsFormula";
    public const string Tag_LateParamsFormulaTag      = "PerCustomerLateParamsFormula";
    public const string Tag_HighWaterMarkFormulaTag   = "HighWatermarkParamsFormula";

    public const string Tag_CustomerManualEvents      = "CustomerManualEvents";
    public const string Tag_LoyaltyProgramCondition   = "LoyaltyProgramCondition";
    public const string Tag_LoyaltyProgramFormula     = "LoyaltyProgramFormula";
    public const string Tag_CustomerRebatesProgramCondition = "CustomerRebatesProgramCondition";
    public const string Tag_CustomerRebatesProgramFormula   = "CustomerRebatesProgramFormula";
    public const string Tag_SplitCommissionFormula    = "SplitCommissionFormula";
    public const string Tag_SubAffiliatesStackedCommissionFormula  = "SubAffiliatesStackedCommissionFormula";
    public const string Tag_SubAffiliatesBottomUpCommissionFormula = "SubAffiliatesBottomUpCommissionFormula";
    public const string Tag_IbCommission = "IbCommission";
    public string                        Name                              { get; set; }
    public string                        Group                             { get; set; }
    public string                        CommissionGroup                   { get; set; }
    public string                        DisplayName                       { get; set; }
    /// <summary>
    /// On a new instance Class and CurrencyType read NA and CalculatedType reads Etl, since each is
    /// the enum's zero member.
    /// </summary>
    public PerformanceParamClass         Class                             { get; set; }
    public PerformanceParamCurrencyType  CurrencyType                      { get; set; }
    /// <summary>
    /// Tags, CalculatedFormula and CalculatedLifetimeEvent have no initializer, so they are null
    /// until assigned rather than empty.
    /// </summary>
    public List<string>                  Tags                              { get; set; }
    public string                        Comment                           { get; set; }
    public string                        DealType                          { get; set; }
    public string                        DefaultRole                       { get; set; }
    public bool                          AvailableForHighWaterMark         { get; set; }
    public PerformanceParamCalculatedType CalculatedType                    { get; set; }
    public CalculatedFormulaNode         CalculatedFormula                 { get; set; }
    public CalculatedLifetimeEventNode   CalculatedLifetimeEvent           { get; set; }
    public bool                          StopCalculatingCommissionOnLifetimeEvent { get; set; }
    /// <summary>
    /// The Report* members reuse the ReportColumnType and ReportTotalsType enums that
    /// ReportColumnSettings also uses; on a new instance the flags are false and both enums read
    /// NA.
    /// </summary>
    public bool                          ShowInReport                      { get; set; }
    public ReportColumnType              ReportColumnType                  { get; set; }
    public bool                          ReportCheckedByDefault            { get; set; }
    public bool                          ReportIsAdvance                   { get; set; }
    public bool                          ReportHasTotals                   { get; set; }
    public ReportTotalsType              ReportTotalsType                  { get; set; }
}

public enum PerformanceParamClass
{
    NA          = 0,
    Customer    = 1,
    Country     = 2,
    Campaign    = 3,
    Affiliate   = 4
}

/// <summary>
/// Same values as the first three members of ReportColumnCurrencyType, which adds AffiliateCurrency
/// as 3.
/// </summary>
public enum PerformanceParamCurrencyType
{
    NA            = 0,
    MainCurrency  = 1,
    BrandCurrency = 2
}

/// <summary>
/// Etl is 0, so a parameter whose CalculatedType was never set reads as Etl rather than as a
/// calculated kind.
/// </summary>
public enum PerformanceParamCalculatedType
{
    Etl                             = 0, //direct function
    Calculated                      = 1, //pre calculated formula
    CalculatedLifetimeEvent         = 2, //pre calculated formula on lifetime event on each calc
    CalculatedLastEvent             = 3, //last event pre calculated formula
    EtlAndCreateLifetimeEvent       = 4, //like etl but if condition matched also create lifetime event
    CalculatedAndCreateLifetimeEvent= 5  //pre calculated formula on lifetime event on each calc, plus if Value per calulated formula > 0 or <> 0 for boolean then create lifetime event
}

/// <summary>
/// Values run 0 to 18 with no gaps; an integer stored for a column maps back through these numbers,
/// not through member order.
/// </summary>
public enum ReportColumnType
{
    NA                    = 0,
    String                = 1,
    Int                   = 2,
    Decimal               = 3,
    Money                 = 4,
    Date                  = 5,
    DateTime              = 6,
    Boolean               = 7,
    Month                 = 8,
    TranslatedText        = 9,
    TextLink              = 10,
    Json                  = 11,
    KeyValuePair          = 12,
    DynamicColumnsDictionary = 13,
    Percentage            = 14,  // 0.0004 converted to 0.04%
    IntId                 = 15, // key of column using for tab selection
    Cap                   = 16,
    PartitionedDrillDown  = 17,  // column that drill down into columns that are there for partitioned reports, computed report field: Demo, Real
    List                  = 18,
}

/// <summary>
/// NA (0) is what an unset TotalsType reads.
/// </summary>
public enum ReportTotalsType
{
    NA                   = 0,
    Sum                  = 1,
    Last                 = 2,
    Max                  = 3,
    Calculated           = 4, // re-calculate totals from the given list
}
