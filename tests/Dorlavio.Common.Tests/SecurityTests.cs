/*
 * Checks the two back-office token schemes. A BackOfficeToken is the Unix time, a bar and 64
 * lowercase hex characters, and is checked against a fixed Now. A BackOfficeTokenGenerator token
 * holds a before time, an after time and a hash separated by colons, and is validated against the
 * clock. Check and ValidateToken report failures as BackOfficeTokenCheck values.
 */
using Dorlavio.Common.Security;

namespace Dorlavio.Common.Tests;

public class BackOfficeTokenTests
{
    private const string Secret = "a-secret-of-thirty-two-characters";
    private static readonly DateTimeOffset Now = DateTimeOffset.FromUnixTimeSeconds(1_700_000_000);

    [Fact]
    public void CreatedTokenChecksValid()
    {
        string token = BackOfficeToken.Create(Secret, Now);

        Assert.StartsWith("1700000000|", token);
        Assert.Equal(BackOfficeTokenCheck.Valid, BackOfficeToken.Check(token, Secret, Now));
    }

    /// <summary>
    /// A blank secret and a 31-character one are both unusable, while the 33-character Secret is
    /// accepted. Create throws, and Check returns NotConfigured even for a well-formed token.
    /// </summary>
    [Theory]
    [InlineData("   ")]
    [InlineData("a-secret-of-31-characters-long!")]
    public void UnusableSecretIsRefusedOnBothSides(string secret)
    {
        Assert.Throws<ArgumentException>(() => BackOfficeToken.Create(secret, Now));
        Assert.Equal(BackOfficeTokenCheck.NotConfigured, BackOfficeToken.Check(BackOfficeToken.Create(Secret, Now), secret, Now));
    }

    /// <summary>
    /// The token's time may lie up to 300 seconds before or after Now; 301 seconds either way is
    /// Expired.
    /// </summary>
    [Theory]
    [InlineData(-300, BackOfficeTokenCheck.Valid)]
    [InlineData(300, BackOfficeTokenCheck.Valid)]
    [InlineData(-301, BackOfficeTokenCheck.Expired)]
    [InlineData(301, BackOfficeTokenCheck.Expired)]
    public void Check_AcceptsClocksFiveMinutesApartEitherWay(int seconds, BackOfficeTokenCheck expected)
    {
        string token = BackOfficeToken.Create(Secret, Now.AddSeconds(seconds));

        Assert.Equal(expected, BackOfficeToken.Check(token, Secret, Now));
    }

    [Fact]
    public void Check_ReportsMissingAndMismatch()
    {
        string token = BackOfficeToken.Create(Secret, Now);

        Assert.Equal(BackOfficeTokenCheck.Missing, BackOfficeToken.Check("", Secret, Now));
        // Secret plus x is still long enough, so the check reaches the signature and reports
        // Mismatch rather than NotConfigured.
        Assert.Equal(BackOfficeTokenCheck.Mismatch, BackOfficeToken.Check(token, Secret + "x", Now));
    }

    [Theory]
    [InlineData("|")]                           // no time
    [InlineData("1700000000|abc")]              // short signature
    [InlineData("+700000000|")]                 // sign in the time
    [InlineData("1700000000|", "A")]            // upper case hex
    [InlineData("99999999999999999999|")]       // time longer than 19 digits
    [InlineData("9999999999999999999|")]        // 19 digits beyond long
    public void Check_RefusesMalformedTokens(string head, string fill = "a")
    {
        // A head ending with the bar gets 64 copies of fill, so only the named fault remains. The
        // 19-digit time exceeds long.MaxValue.
        string token = head.EndsWith('|') ? head + string.Concat(Enumerable.Repeat(fill, 64)) : head;

        Assert.Equal(BackOfficeTokenCheck.Malformed, BackOfficeToken.Check(token, Secret, Now));
    }
}

public class BackOfficeTokenGeneratorTests
{
    private const string ApiKey = "api-key";

    [Fact]
    public void GeneratedTokenDecodesAndValidates()
    {
        // now is read before generating, so the ranges allow one second either way for the clock
        // moving between the reads.
        long now = DateTimeOffset.UtcNow.ToUnixTimeSeconds();
        string token = BackOfficeTokenGenerator.GenerateToken(ApiKey);

        (bool success, long before, long after, string hash) = BackOfficeTokenGenerator.DecodeToken(token);

        Assert.True(success);
        Assert.InRange(before, now - 1801, now - 1799);
        Assert.InRange(after, now + 59, now + 61);
        Assert.Matches("^[0-9a-f]{64}$", hash);
        Assert.Equal(BackOfficeTokenCheck.Valid, BackOfficeTokenGenerator.ValidateToken(token, ApiKey));
    }

    [Fact]
    public void ValidateToken_ReportsEachFailure()
    {
        string token = BackOfficeTokenGenerator.GenerateToken(ApiKey);
        string[] parts = token.Split(':');

        Assert.Equal(BackOfficeTokenCheck.Missing, BackOfficeTokenGenerator.ValidateToken("", ApiKey));
        Assert.Equal(BackOfficeTokenCheck.NotConfigured, BackOfficeTokenGenerator.ValidateToken(token, ""));
        Assert.Equal(BackOfficeTokenCheck.Malformed, BackOfficeTokenGenerator.ValidateToken("1:2", ApiKey));
        // An after time of 1 lies far in the past, and the result is Expired rather than Mismatch,
        // so expiry is tested before the hash.
        Assert.Equal(BackOfficeTokenCheck.Expired, BackOfficeTokenGenerator.ValidateToken($"{parts[0]}:1:{parts[2]}", ApiKey));
        Assert.Equal(BackOfficeTokenCheck.Mismatch, BackOfficeTokenGenerator.ValidateToken(token, "other-key"));
        // Moving after by one second, still inside the window, gives Mismatch, so the hash covers
        // the after time.
        Assert.Equal(BackOfficeTokenCheck.Mismatch, BackOfficeTokenGenerator.ValidateToken($"{parts[0]}:{long.Parse(parts[1]) + 1}:{parts[2]}", ApiKey));
    }

    /// <summary>
    /// Fewer than three fields fail with no hash. An unparseable before or after fails with zeros
    /// but still returns the third field. Fields past the third are ignored.
    /// </summary>
    [Theory]
    [InlineData("1:2", false, 0, 0, null)]
    [InlineData("x:2:abc", false, 0, 0, "abc")]
    [InlineData("1:y:abc", false, 0, 0, "abc")]
    [InlineData("1:2:abc:x", true, 1, 2, "abc")]
    public void DecodeToken_SplitsBeforeAfterAndHash(string token, bool success, long before, long after, string? hash)
    {
        Assert.Equal((success, before, after, hash), BackOfficeTokenGenerator.DecodeToken(token));
    }
}
