using System;
using System.IO;
using System.Security.Cryptography;
using System.Text;
using Proline.CommonUtils.Utils;

namespace Dorlavio.Common.Security;

/// <summary>
/// Handles token generation and decoding between BackOffice and Brain
/// </summary>

public class BackOfficeTokenGenerator
{
    /// <summary>
    /// Generate token to be used in BackOffice and validated by Brain
    /// </summary>
    public static string GenerateToken(string apiKey)
    {
        // The window opens 30 minutes ago and closes 1 minute from now. At a UTC second of 1000000
        // that gives before = 998200 and after = 1000060.
        var before = DateTime.UtcNow.Subtract(new TimeSpan(0, 30, 0)).ToUnixUtc();
        var after  = DateTime.UtcNow.Add(new TimeSpan(0, 1, 0)).ToUnixUtc();

        // Both bounds are signed, so editing either one in the token changes the hash.
        string signForVerification = ComputeHash(apiKey, before, after);
        // Format is before:after:hash. Unix seconds contain no ':', so splitting on ':' recovers
        // all three parts.
        return before + ":" + after + ":" + signForVerification;
    }

    /// <summary>
    /// Can validate token and return result of the check,
    ///  should be done simply by client so this method is here just as example
    /// </summary>
    public static BackOfficeTokenCheck ValidateToken(string token, string apiKey)
    {
        // Checked before decoding, because DecodeToken calls Split and needs a non-null string.
        if (string.IsNullOrEmpty(token))
        {
            return BackOfficeTokenCheck.Missing;
        }

        // Without a key no hash can be recomputed, so the result is reported separately from a
        // mismatch.
        if (string.IsNullOrEmpty(apiKey))
        {
            return BackOfficeTokenCheck.NotConfigured;
        }

        var decodedResult = DecodeToken(token);
        if (!decodedResult.success)
        {
            return BackOfficeTokenCheck.Malformed;
        }

        var now       = DateTime.Now.ToUnixUtc();
        // The token is rejected once its after value lies in the past.
        if (decodedResult.after < now)
        {
            return BackOfficeTokenCheck.Expired;
        }
        
        // Only the hash is recomputed from the key. The timestamps are taken as sent.
        var expectedHash = ComputeHash(apiKey, decodedResult.before, decodedResult.after);
        if (!CryptographicOperations.FixedTimeEquals(Encoding.UTF8.GetBytes(expectedHash), Encoding.UTF8.GetBytes(decodedResult.hash)))
        {
            return BackOfficeTokenCheck.Mismatch;
        }

        return BackOfficeTokenCheck.Valid;
    }

    /// <summary>
    /// Decode token assuming format: before_timestamp:after_timestamp:signed_hash_on_key
    /// </summary>
    public static (bool success,long before, long after, string hash) DecodeToken(string token)
    {
        bool success = true;
        long before = 0;
        long after = 0;
        string hash = null;
        
        // Parts after the third are ignored, so "1:2:abc:x" decodes with hash "abc".
        var tokenParts = token.Split(':');
        if(tokenParts.Length < 3)
        {
            return (false, before, after, hash);
        }
        
        var beforeStr = tokenParts[0];
        var afterStr  = tokenParts[1];
        hash          = tokenParts[2];
        
        // Either bound being non-numeric fails the whole token. On failure, before and after are
        // returned as 0.
        if (!long.TryParse(beforeStr, out before) || !long.TryParse(afterStr, out after))
        {
            return (false, 0, 0, hash);
        }

        return (true, before, after, hash);
    }

    /// <summary>
    /// The input is the key followed by the decimal text of both numbers, with no separator,
    /// written as UTF-8 bytes. Generator and validator must keep this exact order.
    /// </summary>
    private static string ComputeHash(string apiKey, long before, long after)
    {
        using (SHA256 sha256 = SHA256.Create())
        using (MemoryStream ms = new MemoryStream())
        using (var sw = new StreamWriter(ms))
        {
            sw.Write(apiKey);
            sw.Write(before);
            sw.Write(after);
            // Flush before rewinding, or the buffered text never reaches the stream and the hash
            // covers fewer bytes.
            sw.Flush();
            ms.Position = 0;
            var hashValue = sha256.ComputeHash(ms);
            // Result is 64 lowercase hex characters. It is compared byte by byte, so the case must
            // match.
            return BitConverter.ToString(hashValue).Replace("-", "").ToLower();
        }
    }
}

/// <summary>
/// The numbers are explicit. Valid = 0 is also the default value.
/// </summary>
public enum BackOfficeTokenCheck
{
    Valid         = 0,
    Missing       = 1,
    Malformed     = 2,
    Expired       = 3,
    Mismatch      = 4,
    NotConfigured = 5,
}
