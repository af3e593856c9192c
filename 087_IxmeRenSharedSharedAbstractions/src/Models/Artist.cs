/*
 * Artist model with tracks that keeps its fans both as a count and as a text field.
 */
using IxmeRen.Shared.SharedAbstractions.Interfaces.MusicItems;

namespace IxmeRen.Shared.SharedAbstractions.Models
{
    public class Artist : MusicItemWithTracksBase, IArtist
    {
        public int FansCount { get; set; }
        public string Fans { get; set; } = string.Empty;
    }
}
