/*
 * Models a report request and the filters a report offers. ReportSelections carries chosen filters
 * by name, per-column filter conditions, columns, drill-down, sorting and a row limit, and its
 * Filter constants give fixed names for the Filters keys. ReportFilterSelection holds one filter
 * value with a negation flag and can copy itself. ReportFilterSettings describes a filter's
 * definition: its type, default, required flag, dependencies and data.
 */
using System;
using System.Collections.Generic;
namespace Dorlavio.Common.BrandConfigs;

/// <summary>
/// Clone returns a new instance with the same IsNot and Value; both share the same immutable Value
/// string, but assigning Value on one afterwards does not change the other.
/// </summary>
public class ReportFilterSelection {
    public bool   IsNot { get; set; }
    public string Value { get; set; }
    public ReportFilterSelection Clone() {
        return new ReportFilterSelection {
            IsNot = IsNot,
            Value = Value,
        };
    }
}

public class ReportColumnFilterSelection {
    /// <summary>
    /// A column condition is one operator plus a single string Value; Operator reads NA (0) until
    /// set.
    /// </summary>
    public ReportColumnFilterOperator Operator { get; set; }
    public string                     Value    { get; set; }
}

public enum ReportColumnFilterOperator {
    NA = 0,
    Match = 1,
    Contains = 2,
    Equal = 3,
    GreaterEqual = 4,
    GreaterThan = 5,
    LessEqual = 6,
    LessThan = 7,
    Between = 8,
    In = 9,
}

public enum ReportColumnFilterType {
    NA = 0,
    DataList = 1,
    Multiple = 2,
}

public class ReportDefaultColumns
{
    public string       Name    { get; set; }
    public List<string> Columns { get; set; }
}


public class ReportSelections
{
    /// <summary>
    /// Most values equal the constant name without its Filter prefix, but FilterCampaignDependency
    /// and FilterCampaign hold "FilterAffiliateCampaignDependency" and "FilterAffiliateCampaign",
    /// so refer to them through the constants.
    /// </summary>
    public const string FilterAffiliate                            = "Affiliate";
    public const string FilterMasterAffiliate                      = "MasterAffiliate";
    public const string FilterSubAffiliate                         = "SubAffiliate";
    public const string FilterIncludeSubAffiliates                 = "IncludeSubAffiliates";
    public const string FilterMasterDealType                       = "MasterDealType";
    public const string FilterBusinessUnit                         = "BusinessUnit";
    public const string FilterEmployee                             = "Employee";
    public const string FilterActivityRange                        = "ActivityRange";
    public const string FilterPeriod                               = "Period";
    public const string FilterAffiliateGroup                       = "AffiliateGroup";
    public const string FilterCountries                            = "Countries";
    public const string FilterDeals                                = "Deals";
    public const string FilterGeos                                 = "Geos";
    public const string FilterCustomer                             = "Customer";
    public const string FilterTpNumber                             = "TpNumber";
    public const string FilterCampaignDependency                   = "FilterAffiliateCampaignDependency";
    public const string FilterCampaign                             = "FilterAffiliateCampaign";
    public const string FilterSymbol                               = "Symbol";
    public const string FilterBrands                               = "Brands";
    public const string FilterAdvertiser                           = "Advertiser";
    public const string FilterProducts                             = "Products";
    public const string FilterCustomerActivityKind                 = "CustomerActivityKind";
    public const string FilterCustomerActivityRange                = "CustomerActivityRange";
    public const string FilterProductCampaignCountryGrouping       = "ProductCampaignCountryGrouping";
    public const string FilterTradesGrouping                       = "TradesGrouping";
    public const string FilterBudgetId                             = "BudgetId";
    public const string FilterAffiliateTag                         = "AffiliateTag";
    public const string FilterClickId                              = "ClickId";
    public const string FilterCustomerIsTest                       = "CustomerIsTest";
    public const string FilterCustomerIsDisqualified               = "CustomerIsDisqualified";
    public const string FilterCustomerIsIgnored                    = "CustomerIsIgnored";
    public const string FilterCustomerHasManualEvents              = "CustomerHasManualEvents";
    public const string FilterOffer                                = "Offer";
    public const string FilterOfferLandingPage                     = "OfferLandingPage";
    public const string FilterLandingPage                          = "LandingPage";
    public const string FilterRemoveZeroPerformance                = "RemoveZeroPerformance";
    public const string FilterDirectSubAffiliates                  = "DirectSubAffiliates";
    public const string FilterDormant                              = "Dormant";
    
    public string                  Name    { get; set; }

    /// <summary>
    /// Filters and ColumnFilters start as empty collections, so a new selection can be added to
    /// without a null check unless they are later set to null; Columns and DrillDownBy start null.
    /// </summary>
    public Dictionary<string, ReportFilterSelection> Filters {
        get; set;
    } = new();
    /// <summary>
    /// Each list entry is its own string-keyed dictionary of column conditions.
    /// </summary>
    public List<Dictionary<string, ReportColumnFilterSelection>> ColumnFilters { get; set; } = new();
    public List<string>            Columns { get; set; }
    public List<string>            DrillDownBy { get; set; }

    public String SortColumn { get; set; }
    public bool   SortDescending { get; set; }
    /// <summary>
    /// Limit reads 0 and SkipJournal false when not set.
    /// </summary>
    public int    Limit { get; set; }
    public bool   SkipJournal { get; set; }
    
    
}


/// <summary>
/// BrandId reads 0 when unset; DependsOn is a single string while AffectedByFilter is a list, and
/// both start null, as IsRequired, CanHaveNot and KeepWhitespaces start false.
/// </summary>
public class ReportFilterSettings
{
    public int      BrandId           { get; set; }

    public string      DefaultValue  { get; set; }
    public string      Name          { get; set; }
    public string      DisplayName   { get; set; }
    public bool        IsRequired    { get; set; }
    public bool        CanHaveNot    { get; set; }
    public bool        KeepWhitespaces { get; set; }
    public ReportFilterType FilterType { get; set; }
    public string            DependsOn { get; set; }
    public List<string>      AffectedByFilter {get; set; }
    public Dictionary<string,string> FilterData { get; set; }
    public string Tooltip { get; set; }
}


public class ReportVisualSettings
{
}
