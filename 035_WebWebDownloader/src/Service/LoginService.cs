/*
 * Handles guest access. A link must use http(s), have a host from a fixed allow-list or a
 * subdomain of one, and have a path under /api/Project; the project GUID is then cut from the
 * link. Logging in fetches the guest URL and stores the returned body as the access token in
 * shared State. Any login failure becomes a false result with one fixed message.
 */
using System.Net.Http;
using Web.WebDownloader.Code;

namespace Web.WebDownloader.Service;

public static class LoginService
{
    public static async Task<(bool Success, string Message)> LoginGuestAsync(string url)
    {
        var message = "Download link doesn't exist, please contact project administrator";
        try
        {
            using var client = WebClientCreator.CreateWebClient();
            // The whole response body is taken as the token; an empty body counts as failure.
            var accessToken = await client.GetStringAsync(url);
            if (string.IsNullOrEmpty(accessToken))
                return (false, message);
            State.AccessToken = accessToken;
            
            return (true, string.Empty);
        }
        catch (Exception)
        {
            // Network and HTTP errors are not propagated; the caller gets the same message as for
            // an empty token.
            return (false, message);
        }
    }
    
    public static Guid? ValidateLink(string link, out Uri uri)
    {
        uri = null;
        if (string.IsNullOrEmpty(link))
        {
            return null;
        }

        var validDomains = new[] { "localhost", "staging.portal.example", "pre.staging.portal.example", "app.portal.example", "viewer.partner.example" };

        // Host matching is exact or by a dot-prefixed suffix, so a subdomain such as
        // x.app.portal.example passes but notapp.portal.example does not.
        if (link?.StartsWith("http") == true &&
            Uri.TryCreate(link, UriKind.Absolute, out var parsedUri) &&
            validDomains.Any(domain => parsedUri.Host.Equals(domain, StringComparison.OrdinalIgnoreCase) ||
                                       parsedUri.Host.EndsWith("." + domain, StringComparison.OrdinalIgnoreCase)) &&
            parsedUri.LocalPath.StartsWith("/api/Project"))
        {
            uri = parsedUri;
            // Takes the 36 characters (a hyphenated GUID string's length) after the first
            // "Project/" in the raw link; a shorter remainder or unparseable text returns null,
            // though uri stays set.
            var guidStartIndex = link.IndexOf("Project/", StringComparison.OrdinalIgnoreCase) + "Project/".Length;
            var guidLength = Guid.Empty.ToString().Length;
            if (guidStartIndex + guidLength <= link.Length)
            {
                var projectIdString = link.Substring(guidStartIndex, guidLength);
                if (Guid.TryParse(projectIdString, out var result))
                {
                    return result;
                }
            }
        }
        
        return null;
    }
}
