/*
 * Collects every artist the account follows by requesting numbered pages of a JSON list with the
 * stored cookie and appending each page's band list until the server reports no more pages.
 */
using System.Text;
using IxmeRen.Lib.Jango.Endpoints.Base;
using IxmeRen.Lib.Jango.Models;
using IxmeRen.Lib.Jango.Models.ResponseModels;
using IxmeRen.Shared.Json;
using RestSharp;

namespace IxmeRen.Lib.Jango.Endpoints;

public class ArtistsEndpoint : BaseEndpoint
{
    public ArtistsEndpoint(JangoCreds creds)
        : base(creds)
    {
    }

    public async Task<List<JangoArtist>> GetFollowedArtists()
    {
        var result = new List<JangoArtist>();

        var page = 1;

        bool hasMore;

        do
        {
            var request = new RestRequest($"https://www.jango.com/band_central/my_bands.json?page={page}").AddHeader("Cookie", Creds.CookieString);

            var response = await Client.ExecuteAsync(request);

            var data = JsonSerializer.Deserialize<ArtistsResponseModel>(Encoding.UTF8.GetString(response.RawBytes, 0, response.RawBytes.Length));

            // Page 1 is always fetched because the loop tests after the body; a page whose
            // has_more is false ends the loop once its artists are added.
            hasMore = data.HasMore;

            page++;

            result.AddRange(data.Artists);
        } while (hasMore);

        return result;
    }
}
