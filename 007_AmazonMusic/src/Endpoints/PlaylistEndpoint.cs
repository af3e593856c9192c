/*
 * Wraps the playlist service for an AmazonUser: it lists owned, followed and recommended
 * playlists, reads playlist tracks with token paging, creates and removes playlists, removes
 * tracks, and searches anonymously. Most calls send JSON to BaseUrl plus the user's realm, and the
 * X-Amz-Target header picks the service operation, so one /api/playlists/ path serves several
 * actions. Only GetPlaylistsInLibrary() and GetRecommendedPlaylists run a request through the
 * inherited Invoke; the other methods call Request directly.
 */
using AmazonMusic.Abstractions;
using AmazonMusic.Models.RequestModels;
using AmazonMusic.Models.ResponseModels;
using AmazonMusic.Models.ResponseModels.Internal;
using IxmeRen.Lib.AmazonMusic.Builders.AnonymousSearch;
using IxmeRen.Lib.AmazonMusic.Exceptions;
using IxmeRen.Lib.AmazonMusic.Models.AnonymousSearch;
using IxmeRen.Lib.AmazonMusic.Models.RequestModels.Library;
using IxmeRen.Lib.AmazonMusic.Models.ResponseModels.Library.ItemResponses;
using IxmeRen.Lib.AmazonMusic.Models.ResponseModels.Library.Models;
using Playlist = AmazonMusic.Models.ResponseModels.Internal.Playlist;

namespace AmazonMusic.Endpoints;

public class PlaylistEndpoint: BaseEndpoint, IPlaylistEndpoint
{
    public PlaylistEndpoint(AmazonUser user) : base(user)
    {
    }

    public async Task<OwnedPlaylistsInLibrary?> GetPlaylistsInLibrary()
    {
        string url = AmazonUser.BaseUrl + UserInfo.Realm + "/api/playlists/";
        var header = new Dictionary<string, string>
        {
            {"Referer", $"{AmazonUser.BaseUrl ?? ""}?ref=dm_wcp_af_nr"},
            {"Origin", AmazonUser.BaseUrl ?? ""},
            {"X-Amz-Target", "com.amazon.musicplaylist.model.MusicPlaylistService.getOwnedPlaylistsInLibrary"}
        };

        // The first page goes through Invoke. A response without a Playlists list becomes an
        // AmazonRefreshingTokenException carrying the URL, so the lambda only returns a holder
        // whose Playlists list the loop below can read.
        var holder = await Invoke(async () =>
        {
            var plylist = await Request.SendJson<OwnedPlaylistsInLibrary>(
                url,
                new GetOwnedPlaylistsInLibrary(UserInfo),
                header);

            if (plylist?.Playlists == null)
            {
                throw new AmazonRefreshingTokenException("Session Expired. Trying to refresh the access token", url);
            }
            return plylist;
        });

        // Each later page starts at an offset equal to the count already collected, until that
        // count reaches NumberOfOwnedPlaylists. For example, with 120 owned playlists and 50 per
        // page, the offsets fetched are 50 and then 100.
        while (holder.Playlists.Count < holder.NumberOfOwnedPlaylists)
        {
            var tmp = await Request.SendJson<OwnedPlaylistsInLibrary>(url,
                new GetOwnedPlaylistsInLibrary(holder.Playlists.Count, UserInfo), header);
            // A null or empty page ends the loop, so a server that reports more playlists than it
            // returns cannot keep this running forever. In that case the holder comes back with
            // fewer items than NumberOfOwnedPlaylists.
            if (tmp?.Playlists == null || tmp.Playlists.Count == 0)
            {
                break;
            }
            holder.Playlists.AddRange(tmp.Playlists);
        }

        return holder;
    }

    /// <summary>
    /// Fetches a single page starting at entryOffset, without the null check or loop of the
    /// parameterless overload, so a null result reaches the caller unchanged.
    /// </summary>
    public Task<OwnedPlaylistsInLibrary?> GetPlaylistsInLibrary(int entryOffset)
    {
        var header = new Dictionary<string, string>
        {
            {"Referer", $"{AmazonUser.BaseUrl}?ref=dm_wcp_af_nr"},
            {"Origin", AmazonUser.BaseUrl},
            {"X-Amz-Target", "com.amazon.musicplaylist.model.MusicPlaylistService.getOwnedPlaylistsInLibrary"},
        };

        return Request.SendJson<OwnedPlaylistsInLibrary>(
            AmazonUser.BaseUrl + UserInfo.Realm + "/api/playlists/",
            new GetOwnedPlaylistsInLibrary(entryOffset, UserInfo),
            header);
    }

    /// <summary>
    /// Uses the same URL as the owned-playlist call with only the X-Amz-Target value changed, and
    /// returns one response with no paging.
    /// </summary>
    public Task<FollowedPlaylistsInLibrary?> GetFollowedPlaylistsInLibrary()
    {
        string url = AmazonUser.BaseUrl + UserInfo.Realm + "/api/playlists/";
        var header = new Dictionary<string, string>
        {
            {"Referer", $"{AmazonUser.BaseUrl ?? ""}?ref=dm_wcp_af_nr"},
            {"Origin", AmazonUser.BaseUrl ?? ""},
            {"X-Amz-Target", "com.amazon.musicplaylist.model.MusicPlaylistService.getFollowedPlaylistsInLibrary"}
        };

        return Request.SendJson<FollowedPlaylistsInLibrary>(
            url,
            new GetFollowedPlaylistsInLibrary(UserInfo),
            header);
    }


    public async Task<List<LibraryPlaylist>> GetRecommendedPlaylists()
    {
        string url =
            "https://na.mesk.skill.music.a2z.com/api/showCatalogMusicItems/uri%3A_SLASH__SLASH_home_SLASH_recommendation_SLASH_mp3-subscription-gateway_playlistStrategy";
        string pageUrl = AmazonUser.BaseUrl + "browse/music-items/home/recommendation/mp3-subscription-gateway_playlistStrategy";

        // Targets a fixed catalog recommendation URL instead of the user's realm, and passes the
        // page URL and an empty string to GetLibraryCategory. Each returned item becomes a
        // LibraryPlaylist.
        return (await Invoke(() =>
        {
            var requestContext = new GetLibraryCategory(UserInfo, pageUrl, "");
            return Request.ExecuteLibraryRequest<LibraryItemResponse>(url, requestContext);
        })).Select(x => new LibraryPlaylist(x)).ToList();
    }

    /// <summary>
    /// Fetches one page of tracks; GetAllTracksOfPlaylistsById passes a null token first and the
    /// previous NextPageToken after that.
    /// </summary>
    public Task<PlaylistsByIdV2?> GetTracksOfPlaylistsById(IEnumerable<string> playlistIds, string? token)
    {
        var header = new Dictionary<string, string>
        {
            {"X-Amz-Target", "com.amazon.musicplaylist.model.MusicPlaylistService.getPlaylistsByIdV2"}
        };
        
        return  Request.SendJson<PlaylistsByIdV2>(
            AmazonUser.BaseUrl + UserInfo.Realm + "/api/playlists/getPlaylistsByIdV2", 
            new GetPlaylistsByIdV2(playlistIds, token, UserInfo), 
            header);
    }

    public async Task<PlaylistsByIdV2?> GetAllTracksOfPlaylistsById(IEnumerable<string> playlistIds)
    {
        PlaylistsByIdV2? plist = null;
        string? token = null;
        // The first response becomes the accumulator; each later page appends its Playlists and
        // overwrites NextPageToken, and the loop stops once the token is null or empty. If the
        // first response is null, the token is null and null is returned.
        do
        {
            if (plist == null)
            {
                plist = await GetTracksOfPlaylistsById(playlistIds, token);
            }
            else
            {
                var tmp = await GetTracksOfPlaylistsById(playlistIds, token);
                plist.NextPageToken = tmp.NextPageToken;
                plist.Playlists.AddRange(tmp.Playlists);
            }
            token = plist?.NextPageToken;
        } while (!string.IsNullOrEmpty(token));
        return plist;
    }

    public Task<CreatedPlaylist?> CreatePlaylist(string title, List<Models.RequestModels.Internal.Track> tracks)
    {
        string url = AmazonUser.BaseUrl + UserInfo.Realm + "/api/playlists/createPlaylist";
        var header = new Dictionary<string, string>
        {
            {"X-Amz-Target", "com.amazon.musicplaylist.model.MusicPlaylistService.createPlaylist"}
        };

        return Request.SendJson<CreatedPlaylist?>(
            url,
            new CreatePlaylist(title, tracks, UserInfo),
            header
        );
    }

    public Task<PlaylistDeleteResult?> DelPlaylistsById(IEnumerable<string> playlistsIdList)
    {
        string url = AmazonUser.BaseUrl + UserInfo.Realm + "/api/playlists/removePlaylists";
        var header = new Dictionary<string, string>
        {
            {"X-Amz-Target", "com.amazon.musicplaylist.model.MusicPlaylistService.removePlaylists"}
        };

        return Request.SendJson<PlaylistDeleteResult>(
            url,
            new DelPlaylistsById(playlistsIdList, UserInfo),
            header
        );
    }

    /// <summary>
    /// playlistVersion is sent along with the track IDs. The response is read as object, so callers
    /// can only await completion.
    /// </summary>
    public Task DelTracksFromPlaylist(string playlistID, IEnumerable<string> trackIdList, string playlistVersion)
    {
        string url = AmazonUser.BaseUrl + UserInfo.Realm + "/api/playlists/removeTracksFromPlaylist";
        var header = new Dictionary<string, string>
        {
            {"X-Amz-Target", "com.amazon.musicplaylist.model.MusicPlaylistService.removeTracksFromPlaylist"}
        };

        return Request.SendJson<object>(
            url,
            new DelTracksFromPlaylist(playlistID, trackIdList, playlistVersion, UserInfo),
            header
        );
    }

    public async Task<List<PlaylistSearchResult>> AnonymousSearch(string title)
    {
        var searchRequestBuilder = new PlaylistsAnonymousSearchRequestBuilder(UserInfo.Realm, title);
        // Each hit maps its Title, and its AlbumAsin becomes the playlist Id.
        return (await AnonymousSearch(searchRequestBuilder, title)).Select(item => new PlaylistSearchResult
        {
            Title = item.Title,
            Id = item.AsinData.Asins.AlbumAsin
        }).ToList();
    }
}
