/*
 * Declares asynchronous track operations: anonymous and signed-in search, search of uploads and
 * videos, liking and disliking, adding and deleting library tracks, uploading, feeds such as quick
 * picks, and video existence checks.
 */
using IxmeRen.Lib.YoutubeMusic.Models;

namespace IxmeRen.Lib.YoutubeMusic.Abstractions;

public interface ITracksEndpoint
{
    Task<IEnumerable<YoutubeTrack>> SearchTracksAnonymousAsync(string query);
    Task<IEnumerable<YoutubeTrack>> SearchTracksAuthorizedAsync(string query);
    Task<IEnumerable<YoutubeTrack>> SearchUploadTracksAsync(string query);

    Task<IEnumerable<YoutubeTrack>> SearchVideosAsync(string query);
    Task LikeTracksAsync(string videoId);
    /// <summary>
    /// Adding and deleting library tracks take a feedback token, while liking and disliking take a
    /// video id.
    /// </summary>
    Task AddTracksAsync(string feedbackToken);
    Task<List<YoutubeTrack>> GetLibraryTracksAsync();
    Task DislikeTrack(string videoId);
    Task DeleteLibraryTrack(string feedbackToken);
    Task<List<YoutubeTrack>> GetUploadsAsync();
    Task<List<YoutubeTrack>> GetRelatedTracks(string videoId);
    Task<List<YoutubeTrack>> GetSubscriptions();
    Task<List<YoutubeTrack>> GetListenAgain();
    Task<List<YoutubeTrack>> GetQuickPicks();
    Task UploadTrack(string filePath);
    Task<List<YoutubeTrack>> AnonymousGetPlaylistTracks(string browseId);

    Task<bool> IsVideoExists(string videoId);
    Task MarkAsPlayedAsync(string id);
}
