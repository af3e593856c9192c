/*
 * Checks connectivity by requesting a well-known public site and treats any success status as
 * online.
 */
using System.Net.Http;
namespace IxmeRen.Network.Services;

public static class InternetConnectionService 
{
    private const string GoogleUrl = "https://www.google.com";
    
    private static readonly HttpClient HttpClient = new()
    {
        Timeout = TimeSpan.FromSeconds(5)
    };

    public static async Task<bool> CheckInternetConnection()
    {
        try
        {
            // ResponseHeadersRead returns as soon as the headers arrive, so the page body is never
            // downloaded.
            using var response = await HttpClient.GetAsync(GoogleUrl, HttpCompletionOption.ResponseHeadersRead);
            
            return response.IsSuccessStatusCode;
        }
        catch (Exception)
        {
            // Timeouts and network errors alike count as no connection.
            return false;
        }
    }
}
