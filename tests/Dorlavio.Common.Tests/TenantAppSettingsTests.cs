/*
 * Checks two TenantAppSettings answers on objects built in code, with no files loaded.
 */
using Dorlavio.Common.Domain;

namespace Dorlavio.Common.Tests;

public class TenantAppSettingsTests
{
    /// <summary>
    /// A flag is enabled when FeatureFlags is null or lacks the name; only an explicit false
    /// disables it.
    /// </summary>
    [Theory]
    [InlineData(null, true)]
    [InlineData("absent", true)]
    [InlineData("on", true)]
    [InlineData("off", false)]
    public void IsFeatureEnabled_OnlyAnExplicitFalseDisables(string? flags, bool expected)
    {
        TenantAppSettings settings = new()
        {
            FeatureFlags = flags == null ? null : new() { ["on"] = true, ["off"] = false },
        };

        Assert.Equal(expected, settings.IsFeatureEnabled(flags ?? "any"));
    }

    /// <summary>
    /// Only the exact string "1" counts, with no trimming; null Params gives false.
    /// </summary>
    [Theory]
    [InlineData("1", true)]
    [InlineData(" 1", false)]
    [InlineData(null, false)]
    public void IsClicksContextActive_OnlyTheExactString1(string? value, bool expected)
    {
        TenantAppSettings settings = new()
        {
            Params = value == null ? null : new() { ["ClicksContext"] = value },
        };

        Assert.Equal(expected, settings.IsClicksContextActive());
    }
}
