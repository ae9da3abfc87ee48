#nullable enable
using System;
using System.Diagnostics.CodeAnalysis;
using System.Globalization;
using System.Linq;
using System.Security.Cryptography;
using System.Text;

namespace Dorlavio.Common.Security;

/// <summary>
/// Authentication token shared between the back office services.
///
/// A token is "{unix-seconds}|{hex HMAC-SHA256(secret, unix-seconds-as-text)}".
/// The freshness window lets a stolen one replay for at most that long.
/// </summary>
public static class BackOfficeToken
{
    /// <summary>
    /// The header the token travels in.
    /// </summary>
    public const string HeaderName = "X-BackOffice-Token";

    /// <summary>
    /// The environment variable each host reads the secret from.
    /// </summary>
    public const string TokenVariable = "BACKOFFICE_SERVICE_TOKEN";

    /// <summary>
    /// Secrets shorter than this, or blank, make Create throw and Check return NotConfigured.
    /// </summary>
    public const int MinimumSecretLength = 32;
    /// <summary>
    /// How far the clocks of two servers may differ before the token is
    /// refused. Also bounds how long a captured token can be replayed.
    /// </summary>
    public static readonly TimeSpan MaxClockDifference = TimeSpan.FromMinutes(5);

    /// <summary>
    /// Sign always emits 64 lower case hex chars, so any other signature length is rejected before
    /// hashing.
    /// </summary>
    private const int SignatureLength = 64; // hex of a 256 bit HMAC
    /// <summary>
    /// Caps the time half so an oversized digit run is refused by length before parsing.
    /// </summary>
    private const int MaxTimeLength = 19;   // comfortably beyond any unix second

    /// <summary>
    /// Mints a token. The "|" cannot appear in the lower case hex
    /// that follows it, so the two halves parse unambiguously.
    /// </summary>
    public static string Create(string secret, DateTimeOffset now)
    {
        // Refuses to mint with a secret that Check would treat as not configured, so both sides
        // agree.
        if (!IsUsable(secret))
        {
            throw new ArgumentException($"The secret must be at least {MinimumSecretLength} characters.", nameof(secret));
        }
        
        // Invariant culture keeps the signed text plain ASCII digits whatever the host locale.
        string time = now.ToUnixTimeSeconds().ToString(CultureInfo.InvariantCulture);
        return time + "|" + Sign(secret, time);
    }

    /// <summary>
    /// Verifies a token against the secret. The caller decides what each
    /// failure means.
    /// </summary>
    public static BackOfficeTokenCheck Check(string? header, string? secret, DateTimeOffset now)
    {
        if (!IsUsable(secret))
        {
            return BackOfficeTokenCheck.NotConfigured;
        }
        if (string.IsNullOrEmpty(header))
        {
            return BackOfficeTokenCheck.Missing;
        }

        // The first "|" splits the halves; a second one would land in the signature and fail the
        // hex check.
        int separator = header.IndexOf('|');
        // Position 0 means an empty time. Total length must be time + 1 + 64, e.g. "1700000000|"
        // plus 64 hex is 75.
        if (separator < 1 || separator > MaxTimeLength || header.Length != separator + 1 + SignatureLength)
        {
            return BackOfficeTokenCheck.Malformed;
        }

        string time = header.Substring(0, separator);
        string signature = header.Substring(separator + 1);
        // Only ASCII digits and lower case hex pass; upper case hex, signs and spaces count as
        // malformed.
        if (time.Any(c => !IsDigit(c)) || signature.Any(c => !IsLowerHex(c)))
        {
            return BackOfficeTokenCheck.Malformed;
        }
        // Nineteen digits can still exceed long.MaxValue, so parsing can fail here.
        if (!long.TryParse(time, NumberStyles.None, CultureInfo.InvariantCulture, out long seconds))
        {
            return BackOfficeTokenCheck.Malformed;
        }

        // The window is symmetric: tokens up to 300 seconds in the future or the past pass.
        if (Math.Abs(now.ToUnixTimeSeconds() - seconds) > (long)MaxClockDifference.TotalSeconds)
        {
            return BackOfficeTokenCheck.Expired;
        }

        // Both sides are 64 ASCII bytes, so FixedTimeEquals compares in constant time without a
        // length shortcut.
        byte[] expected = Encoding.ASCII.GetBytes(Sign(secret, time));
        byte[] presented = Encoding.ASCII.GetBytes(signature);
        return CryptographicOperations.FixedTimeEquals(expected, presented)
            ? BackOfficeTokenCheck.Valid
            : BackOfficeTokenCheck.Mismatch;
    }

    /// <summary>
    /// The secret is UTF-8 encoded, so non-ASCII secrets sign the same on every host.
    /// </summary>
    private static string Sign(string secret, string time)
    {
        byte[] key = Encoding.UTF8.GetBytes(secret);
        byte[] message = Encoding.ASCII.GetBytes(time);
        return Convert.ToHexString(HMACSHA256.HashData(key, message)).ToLowerInvariant();
    }

    private static bool IsUsable([NotNullWhen(true)] string? secret) =>
        !string.IsNullOrWhiteSpace(secret) && secret.Length >= MinimumSecretLength;

    private static bool IsDigit(char c) => c >= '0' && c <= '9';
    private static bool IsLowerHex(char c) => IsDigit(c) || c >= 'a' && c <= 'f';
}
