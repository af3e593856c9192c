/*
 * Accepts only absolute http or https links under the MusicBrainz release path that have exactly
 * one segment after it, and throws otherwise.
 */
namespace IxmeRen.Lib.MusicBrainz.Helpers;

internal class UrlValidator
{
    public static readonly string _baseUrl = "https://musicbrainz.org/release/";
    public void Validate(string link)
    {
        if (!_IsValidUrl(link) || !link.StartsWith(_baseUrl))
            throw new Exception($"Url is not valid: {link}");

        var parts = link.Substring(_baseUrl.Length).Split('/').ToList();
        if(parts.Count != 1)
            throw new Exception($"Url is not valid: {link}");
    }

    private bool _IsValidUrl(string url)
    {
        return Uri.TryCreate(url, UriKind.Absolute, out Uri uriResult) && (uriResult.Scheme == Uri.UriSchemeHttp || uriResult.Scheme == Uri.UriSchemeHttps);
    }
}
