namespace IxmeRen.Lib.Time.Models
{
    /// <summary>
    /// The track of the catalogue's track.getInfo JSON response; Duration is in milliseconds.
    /// </summary>
    public class Track
    {
        public string Name { get; set; }
        public string Url { get; set; }
        public string Duration { get; set; }
        public Streamable Streamable { get; set; }
        public Album Album { get; set; }
        public Toptags Toptags { get; set; }
    }
}
