namespace IxmeRen.Lib.Napster.Data.Models
{
    /// <summary>
    /// A Napster track, named as the service's JSON names its fields.
    /// </summary>
    public class Track
    {
        public string Id { get; set; }
        public string Name { get; set; }
        public string ArtistName { get; set; }
        public string AlbumName { get; set; }
        public int PlaybackSeconds { get; set; }
        public string Isrc { get; set; }
    }
}
