/*
 * Sends GET requests to a base address read from application settings, with one static HttpClient
 * shared by both methods. FetchAsync returns the response body, and CheckAsync reports whether the
 * endpoint answers 200.
 */
using System;
using System.Net.Http;
using System.Threading.Tasks;

public static class RemoteFetcher
{
    private static HttpClient client = new HttpClient();

    public static async Task<string> FetchAsync(string name, string key)
    {
        string requestUrl = GALNOTO.Auth.Properties.Settings.Default.ActivateEvnelorUrlBase + "/api/auto?name=" + name + "&key=" + key + "&key=";
        HttpResponseMessage response = await client.GetAsync(requestUrl);

        try
        {
            // A non-success status throws HttpRequestException, which is rethrown unchanged.
            response.EnsureSuccessStatusCode();
        }
        catch (HttpRequestException)
        {
            throw;
        }
        return await response.Content.ReadAsStringAsync();
    }

    public static async Task<bool> CheckAsync()
    {
        var requestUrl = $"{GALNOTO.Auth.Properties.Settings.Default.ActivateEvnelorUrlBase}/api/auto";
        var response = await client.GetAsync(requestUrl);
        // Only an exact 200 counts, so a 204 returns false.
        return response.StatusCode == System.Net.HttpStatusCode.OK;
    }
}
