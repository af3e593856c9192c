/*
 * Reads the whole track library page by page, and sends a single track's rating key to the add
 * endpoint; both calls carry the current user's token. GetAllAsync advances the start offset by
 * each page's reported size. It loops until the gathered count reaches the reported total, or
 * until a response is empty, unreadable or reports no items.
 */
using IxmeRen.Lib.Plex.Data;
using IxmeRen.Lib.Plex.Helper;
using IxmeRen.Lib.Plex.Models.TrackModels;
using IxmeRen.Lib.Plex.Request;
using IxmeRen.Shared.Json;

namespace IxmeRen.Lib.Plex.API;

public sealed class TrackAPI(UserContainer container) : ApiBase(container)
{
    public async Task<List<Track>> GetAllAsync(int start = 0, int size = 200, int count = 0)
    {
        var tracks = new List<Track>();

        MediaContainerTrack trackMediaContainer = null;

        do
        {
            var parameters = new Dictionary<string, string>
            {
                { "type", "10" },
                { "X-Plex-Container-Start", start.ToString() },
                { "X-Plex-Container-Size", size.ToString() },
                { "X-Plex-Token", CurrentUser.AuthToken }
            };

            var result = await Request.Request.GetAsync(EndPoints.Tracks.Get, parameters);

            // An empty response ends the loop with what has been gathered.
            if (!string.IsNullOrEmpty(result))
            {
                trackMediaContainer = JsonSerializer.Deserialize<RootTracks>(result)?.MediaContainer;

                if (trackMediaContainer == null)
                {
                    break;
                }

                tracks.AddRange(trackMediaContainer.Track);

                // A page reporting no items would repeat the same request, so stop here.
                if (trackMediaContainer.Size <= 0)
                {
                    break;
                }

                start += trackMediaContainer.Size;
            }
            else
            {
                break;
            }
        } while (trackMediaContainer?.TotalSize > tracks.Count);

        return tracks;
    }

    public async Task<bool> AddAsync(string trackId)
    {
        var parameters = new Dictionary<string, string>()
        {
            { "ratingKey", trackId },
            { "X-Plex-Token", CurrentUser.AuthToken }
        };

        var result = await Request.Request.PutAsync(EndPoints.Tracks.AddUrl, parameters);

        // Success means only that the response body was non-empty.
        return !string.IsNullOrEmpty(result);
    }
}
