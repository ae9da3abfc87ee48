/*
 * Holds a domain, server token, sender address and account token, all nullable strings with no
 * defaults.
 */
#nullable enable
namespace Dorlavio.Common
{
    public class PostmarkCommonDetails
    {
        public string? Domain { get; set; }
        public string? ServerToken { get; set; }
        public string? FromEmail { get; set; }
        public string? AccountToken { get; set; }
    }
}
