/*
 * Builds a new HttpClient carrying a bearer token, a user agent with the assembly version, and a
 * 180-second timeout.
 */
using System.Net.Http.Headers;
using System.Reflection;

namespace Web.WebDownloader.Code;

public class WebClientCreator
{
    internal static HttpClient CreateWebClient()
    {
        var webClient = new HttpClient();
        // The token is read when each client is created, so a later token change needs a new
        // client.
        webClient.DefaultRequestHeaders.Add("Authorization", "Bearer " + State.AccessToken);
        webClient.DefaultRequestHeaders.Add("User-Agent",
            $"WebDownloader/{Assembly.GetExecutingAssembly().GetName().Version}");
        webClient.Timeout = TimeSpan.FromSeconds(180);

        return webClient;
    }
}
