/*
 * Reads and changes a user's followed artists on the Wynk services. Followed artist ids come from
 * a signed call to the graph host. Each artist's top songs are then paged from the content host
 * without a signature. Following an artist and searching send signed requests. Each signature is
 * an HMAC-SHA1 of the method and path, keyed with the access token and placed in a header by
 * BaseEndpoint.
 */
using IxmeRen.Abstractions.RestSharp;
using IxmeRen.Lib.WynkMusic.Endpoints.Abstractions;
using IxmeRen.Lib.WynkMusic.Model;
using IxmeRen.Lib.WynkMusic.Model.RequestModels;
using IxmeRen.Lib.WynkMusic.Model.ResponseModels;
using IxmeRen.Shared.Json;
using RestSharp;

namespace IxmeRen.Lib.WynkMusic.Endpoints;

public class ArtistEndpoint : BaseEndpoint, IArtistEndpoint
{
    public ArtistEndpoint(UserInfo userInfo) : base(userInfo)
    {
    }

    /// <summary>
    /// Unsigned request, so it works without the user's signature header; songs pile up across
    /// pages before any conversion.
    /// </summary>
    private async Task<Artist> GetArtistByIdAsync(string id)
    {
        var songs = new List<SongResponseModel>();
        var offset = 0;

        string? title, subtitle;
        int count;

        // Requests continue while Total is at least the next offset: with 30 per page and Total
        // 45, pages at offsets 0 and 30 are fetched, then offset 60 exceeds 45 and the loop stops.
        do
        {
            var uri = new Uri(
                $"https://content.wynk.in/music/v1/getartistdata?id={id}&type=ARTIST&count={CountTracksOnPage}&offset={offset}");

            var res = await WynkApiClient.ApiActionAsync<ArtistResponseModel>(uri, Method.Get).ConfigureAwait(false);

            count = res.Total;
            title = res.Title;

            // A page without TopSongs adds nothing instead of throwing.
            songs.AddRange(res.TopSongs?.Items ?? new List<SongResponseModel>());
            offset += CountTracksOnPage;
        } while (count >= offset);

        // Every song gets an artist holding only the page's title, so ConvertToListOfTracks uses
        // that name and leaves each track's ArtistId null.
        foreach (var song in songs)
            song.Artist = new ArtistResponseModel { Title = title };
        
        return new Artist
        {
            Id = id,
            ArtistName = title,
            Tracks = new List<Track>(ConvertToListOfTracks(songs))
        };
    }

    public async Task<IEnumerable<Artist>> GetArtistsAsync()
    {
        const string methodHMACSHA1 = "GET/graph/v4/followed/all";
        var uri = new Uri("https://graph.wynk.in/graph/v4/followed/all");

        // Signing needs a non-empty token; HMACSHA1 throws otherwise, before any request goes out.
        var signature = HMACSHA1(methodHMACSHA1, UserInfo.AccessToken);

        var responce = await WynkApiClient.ApiActionAsync<AllFollowsResponseModel>(uri, Method.Get,
            GetHeaders(signature)).ConfigureAwait(false);

        var tracks = new List<Artist>();
        // Each followed artist costs its own paged requests, awaited one after another.
        foreach (var artist in responce.Artist)
            tracks.Add(await GetArtistByIdAsync(artist.Id));

        return tracks;
    }

    public async Task<bool> FollowArtistAsync(string idArtist)
    {
        if (idArtist == null)
            throw new ArgumentNullException(nameof(idArtist));

        var request = new FollowArtistsRequestModel
        {
            UserId = UserInfo.UserId,
            IdList = new List<string> { idArtist }
        };

        // The request is serialized as a one-element array, matching the array sent as the body
        // below.
        var body = JsonSerializer.Serialize(new[] { request });

        var methodHMACSHA1 = "POST/graph/v4/follow " + body;
        var uri = new Uri("https://graph.wynk.in/graph/v4/follow");

        var signature = HMACSHA1(methodHMACSHA1, UserInfo.AccessToken);

        var responce = await WynkApiClient.ApiActionAsync<SuccessFollowArtistResponseModel>(uri, Method.Post,
            new[] { request }, GetHeaders(signature)).ConfigureAwait(false);

        return responce.Success;
    }

    public async Task<IEnumerable<Artist>> SearchArtistAsync(string titleArtist)
    {
        // The query goes escaped the same way into both the signed string and the URI so they match.
        var query = Uri.EscapeDataString(titleArtist);
        var methodHMACSHA1 = "GET/music/v3/unisearch?q=" + query + "&row=15";

        var uri = new Uri("https://search.wynk.in/music/v3/unisearch?q=" + query + "&row=15");

        var signature = HMACSHA1(methodHMACSHA1, UserInfo.AccessToken);

        var responce =
            await WynkApiClient.ApiActionAsync<SearchResultResponseModel>(uri, Method.Get, GetHeaders(signature));

        // Only the result section titled exactly "Artists" is used; with no such section the
        // method returns an empty list.
        var items = responce.Items.FirstOrDefault(x => x.Title == "Artists")?.Items;

        // The projection is lazy, so each enumeration builds new Artist objects, and Tracks stays
        // null on them.
        return items == null
            ? new List<Artist>()
            : items.Select(x => new Artist
            {
                Id = x.Id,
                ArtistName = x.Title
            });
    }
}
