/*
 * Checks behaviour of the configuration model types: period lookup in EtlConfigRecord, the mapping
 * from CLR type to ReportColumnType, and ReportFilterSelection.Clone. It also checks
 * SolutionMode.ActsAsAdvertiser and a System.Text.Json round trip of a TenantConfigsDto with
 * nested dictionaries, lists and enums. Every object is built in code, with no files or
 * environment.
 */
using System.Text.Json;
using Dorlavio.Common.BrandConfigs;
using Dorlavio.Common.Domain;

namespace Dorlavio.Common.Tests;

public class ConfigModelTests
{
    /// <summary>
    /// The periods are listed latest first, so the expected results show GetValues picks by
    /// StartDate rather than by list position.
    /// </summary>
    private static readonly EtlConfigRecord DatedRecord = new()
    {
        DatedValues =
        [
            new() { StartDate = new DateTime(2024, 3, 1), Values = new() { ["v"] = "march" } },
            new() { StartDate = new DateTime(2024, 1, 1), Values = new() { ["v"] = "january" } },
        ],
    };

    /// <summary>
    /// A date before every start falls back to the earliest period, and a date equal to a start
    /// already belongs to that period. 2024-02-15 lies between the January and March starts, so
    /// January is in force.
    /// </summary>
    [Theory]
    [InlineData("2023-12-01", "january")] // before every start: the earliest period
    [InlineData("2024-01-01", "january")]
    [InlineData("2024-02-15", "january")] // the period in force on the date
    [InlineData("2024-06-01", "march")]   // after every start: the latest period
    public void GetValues_PicksThePeriodInForceOnTheDate(string date, string expected)
    {
        Assert.Equal(expected, DatedRecord.GetValues(DateTime.Parse(date))!["v"]);
    }

    [Fact]
    public void GetValues_WithoutDatedValuesIsNull()
    {
        // A record whose DatedValues is null or empty has no period and gives null instead of
        // throwing.
        Assert.Null(new EtlConfigRecord().GetValues(DateTime.Today));
        Assert.Null(new EtlConfigRecord { DatedValues = [] }.GetValues(DateTime.Today));
    }

    [Theory]
    [InlineData(typeof(int), ReportColumnType.Int)]
    [InlineData(typeof(string), ReportColumnType.String)]
    [InlineData(typeof(decimal), ReportColumnType.Decimal)]
    [InlineData(typeof(DateTime), ReportColumnType.DateTime)]
    [InlineData(typeof(bool), ReportColumnType.Boolean)]
    public void ToReportColumnType_MapsTheSupportedTypes(Type type, ReportColumnType expected)
    {
        Assert.Equal(expected, type.ToReportColumnType());
    }

    [Theory]
    [InlineData(typeof(int?))]
    [InlineData(typeof(long))]
    public void ToReportColumnType_ThrowsForOtherTypes(Type type)
    {
        // Assert.Throws matches the exact type, so the error is a plain Exception. Neither int?
        // nor long is mapped, and the nullable is not unwrapped to int.
        Exception error = Assert.Throws<Exception>(() => type.ToReportColumnType());
        Assert.Contains("not supported", error.Message);
    }

    [Fact]
    public void Clone_CopiesIntoAnIndependentSelection()
    {
        ReportFilterSelection source = new() { IsNot = true, Value = "42" };

        ReportFilterSelection copy = source.Clone();
        // The source changes after cloning. The copy keeping true and "42" shows that Clone copies
        // the values.
        source.IsNot = false;
        source.Value = "other";

        Assert.Equal((true, "42"), (copy.IsNot, copy.Value));
    }

    /// <summary>
    /// Of the five modes listed, only ForAdvertisers and ForMcpReview act as advertiser.
    /// </summary>
    [Theory]
    [InlineData(SolutionMode.NA, false)]
    [InlineData(SolutionMode.ForAdvertisers, true)]
    [InlineData(SolutionMode.ForNetworks, false)]
    [InlineData(SolutionMode.ForLeadDistribution, false)]
    [InlineData(SolutionMode.ForMcpReview, true)]
    public void ActsAsAdvertiser_ForAdvertisersAndMcpReview(SolutionMode mode, bool expected)
    {
        Assert.Equal(expected, mode.ActsAsAdvertiser());
    }

    [Fact]
    public void TenantConfigsDto_RoundTripsThroughJsonWithEnumsAsNumbers()
    {
        TenantConfigsDto dto = new()
        {
            SolutionMode = nameof(SolutionMode.ForNetworks),
            PerformanceParam =
            [
                new()
                {
                    Name = "Deposit", CalculatedType = PerformanceParamCalculatedType.CalculatedLifetimeEvent,
                    CalculatedLifetimeEvent = new()
                    {
                        LogicalOperator = ConditionLogicalOperator.OR,
                        Targets = [new() { GeoGroup = ["DE"], Conditions = [new() { Operator = CalculatedFormulaCondition.OperatorType.LessThan, ConditionValue = 1.5m }] }],
                    },
                },
            ],
            EtlConfigManualEventsData = new() { ["m"] = new() { ManualEvents = [new() { EventType = EtlManualEventType.SetTest }] } },
            WebHooksSettingsData = new() { ["w"] = new() { Event = WebHookEventType.PaymentExecuted, IsActive = true } },
            EtlValuesAlignmentMap = new() { ["a"] = new() { ["b"] = new() { ["c"] = ["d", "e"] } } },
            ReportingColumnSettings = new() { ["c"] = new() { Name = "c", ColumnType = ReportColumnType.Money, BrandsFilter = [1, 2] } },
            ReportingMenuItems = new() { ["r"] = new() { ReportId = "r", Order = 3 } },
        };

        string json = JsonSerializer.Serialize(dto);
        TenantConfigsDto back = JsonSerializer.Deserialize<TenantConfigsDto>(json)!;

        // Enums are written as numbers, not names: PaymentExecuted as 2 and Money as 4.
        Assert.Contains("\"Event\":2", json);
        Assert.Contains("\"ColumnType\":4", json);
        CalculatedLifetimeEventNode node = back.PerformanceParam[0].CalculatedLifetimeEvent;
        Assert.Equal(ConditionLogicalOperator.OR, node.LogicalOperator);
        Assert.Equal(1.5m, node.Targets![0].Conditions[0].ConditionValue);
        Assert.Equal(EtlManualEventType.SetTest, back.EtlConfigManualEventsData["m"].ManualEvents![0].EventType);
        Assert.True(back.WebHooksSettingsData["w"].IsActive);
        // The innermost values are sorted before comparing, so the check does not depend on the
        // order the deserialized collection yields.
        Assert.Equal(["d", "e"], back.EtlValuesAlignmentMap["a"]["b"]["c"].Order());
        Assert.Equal([1, 2], back.ReportingColumnSettings["c"].BrandsFilter);
        // back holds new instances, so this passes only if the menu item type compares by value.
        Assert.Equal(dto.ReportingMenuItems["r"], back.ReportingMenuItems["r"]);
        // Serializing the deserialized DTO again gives identical JSON, so nothing is lost or
        // reordered in the round trip.
        Assert.Equal(json, JsonSerializer.Serialize(back));
    }
}
