/*
 * Album model with tracks plus a release date and artist name and id, all empty strings rather
 * than null by default.
 */
using IxmeRen.Shared.SharedAbstractions.Interfaces.MusicItems;

namespace IxmeRen.Shared.SharedAbstractions.Models
{
    public class Album : MusicItemWithTracksBase, IAlbum
    {
        public string ReleaseDate { get; set; } = string.Empty;
        public string Artist { get; set; } = string.Empty;
        public string ArtistId { get; set; } = string.Empty;
    }
}
