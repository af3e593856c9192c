using System.Linq;
using IxmeRen.Lib.SamsungMusic.Models.JsonModels;
using IxmeRen.Lib.SamsungMusic.Models;
using IxmeRen.Shared.Json;
using Newtonsoft.Json.Linq;

namespace IxmeRen.Lib.SamsungMusic;
public class SamsungParser
{
    /// <summary>
    /// This is written as every track's Type on save, whatever the track held.
    /// </summary>
    private const int SongType = 65537;
    private const int Version = 1; // Unknown, always 1
    private const int SortBy = 4; // Unknown, always 4

    /// <summary>
    /// Parses the contents of a .smpl file.
    /// </summary>
    /// <param name="path">The file path to store with the playlist.</param>
    /// <param name="content">The content of the .smpl file.</param>
    public static SamsungPlaylist ParsePlaylist(string path, string content)
    {
        var sp = JsonSerializer.Deserialize<SmplFileModel>(content);
        // Tracks is taken from Members as read, with no sorting by Order and no reset of Type.
        return new SamsungPlaylist
        {
            Title = sp.Name,
            Path = path,
            Tracks = sp.Members
        };
    }

    /// <summary>
    /// Returns the playlist as .smpl file content, ready to be saved.
    /// </summary>
    /// <param name="playlist">The playlist to serialize.</param>
    /// <returns>The file content, as a <see cref="string"/>.</returns>
    public static string ToText(SamsungPlaylist playlist)
    {
        // Each track is rebuilt, so the input playlist is left unchanged. Order is the zero-based
        // list position, so three tracks save as 0, 1 and 2, and any stored Order is ignored. Type
        // is always SongType.
        return JsonSerializer.Serialize(new SmplFileModel
        {
            Name = playlist.Title,
            Version = Version,
            SortBy = SortBy,
            Members = playlist.Tracks.Select((x, ind) => new SamsungTrack
            {
                Title = x.Title,
                Artist = x.Artist,
                Path = x.Path,
                Type = SongType,
                Order = ind
            }).ToList()
        });
    }
}
