/*
 * Finds KuGou albums by keyword and attaches each album's tracks before returning the list. The
 * search reply is read as a Search wrapper, and only its Info list is kept. Track requests run as
 * tasks through a TasksHandler whose callback logs any exception it receives, with an empty
 * message.
 */
using IxmeRen.Lib.KuGou.Models;
using IxmeRen.Shared.Sentry;
using IxmeRen.Shared.Tasks;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

namespace IxmeRen.Lib.KuGou.Endpoints;

public class AlbumEndpoint : ItemWithTracksEndpoint<Album>, ISearchable<Album> {
    protected override string EndpointRoot => "http://mobilecdn.kugou.com/api/v3/album/";

    protected override string ParameterName => "album";
    private readonly TasksHandler _tasksHandler;

    public AlbumEndpoint() {
        _tasksHandler = new TasksHandler((ex) => {
            IxmeRenLogger.Logger.LogException(ex, "");
        });
    }

    public async Task<List<Album>> SearchByKeyword(string keyword) {
        var albums = (await BaseRequest.SearchRequest<Search<Album>>(keyword, ParameterName, 1)).Info;
        // Select is lazy, so no track request starts until HandleTasks enumerates these tasks.
        // Each task writes into its own album, so a finished task has already set that album's
        // Tracks.
        var tracksForTasks = albums.Select<Album, Task>(async album => album.Tracks = await TrackEndpoint.GetTracksByPlaylistId(EndpointRoot, IdParameterName, album.Albumid.ToString()));
        await _tasksHandler.HandleTasks(tracksForTasks);
        return albums;
    }
}
