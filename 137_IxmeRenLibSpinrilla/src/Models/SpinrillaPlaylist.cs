/*
 * Mutable playlist data model whose fields, including the track sequence, are all nullable.
 */
namespace IxmeRen.Lib.Spinrilla.Models
{
    public class SpinrillaPlaylist
    {
        public string? Id { get; set; }
        public string? Title { get; set; }
        public string? Image { get; set; }
        public IEnumerable<SpinrillaTrack>? Tracks { get; set; }
    }
}
