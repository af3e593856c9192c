/*
 * Fetches KuGou singers and fills each one's albums, and on search also its tracks, with extra
 * requests. A single lookup adds albums to the base result. A keyword search adds tracks and
 * albums to every artist found, sending exceptions to a logging callback.
 */
using IxmeRen.Lib.KuGou.Models;
using IxmeRen.Shared.Sentry;
using IxmeRen.Shared.Tasks;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

namespace IxmeRen.Lib.KuGou.Endpoints;

public class ArtistEndpoint : ItemWithTracksEndpoint<Artist>, ISearchable<Artist> {
    protected override string EndpointRoot => "http://mobilecdn.kugou.com/api/v3/singer/";

    protected override string ParameterName => "singer";
    private readonly TasksHandler _tasksHandler;

    public ArtistEndpoint() {
        _tasksHandler = new TasksHandler((ex) => {
            IxmeRenLogger.Logger.LogException(ex, "");
        });
    }

    public override async Task<Artist> GetItemById(string id) {
        var item = await base.GetItemById(id);
        // Albums come from a separate request that uses the same id as the base lookup, after that
        // lookup has finished.
        item.Albums = await GetAlbumsByArtistId(id);

        return item;
    }

    public Task<List<Album>> GetAlbumsByArtistId(string id) {
        return BaseRequest.GetItemsRequest<Album>(EndpointRoot + "album", IdParameterName, id);
    }

    public async Task<List<Artist>> SearchByKeyword(string keyword) {
        // Unlike albums, the search reply is read straight into a list, with no Search wrapper.
        var artists = await BaseRequest.SearchRequest<List<Artist>>(keyword, ParameterName, 1);
        var tracksForTasks = artists.Select<Artist, Task>(async artist => artist.Tracks = await TrackEndpoint.GetTracksByPlaylistId(EndpointRoot, IdParameterName, artist.Singerid.ToString()));
        var albumForTasks = artists.Select<Artist, Task>(async artist => artist.Albums = await GetAlbumsByArtistId(artist.Singerid.ToString()));
        // Both queries are lazy, so album requests begin only after this track batch has been
        // handled. The two batches therefore run one after the other, not side by side.
        await _tasksHandler.HandleTasks(tracksForTasks);
        await _tasksHandler.HandleTasks(albumForTasks);
        return artists;
    }
}
