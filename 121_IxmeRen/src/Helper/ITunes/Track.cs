namespace IxmeRen.Helper.ITunes
{
    /// <summary>
    /// One track of a playlist file: its id, tags, playing time in milliseconds (as text) and the
    /// location of its file.
    /// </summary>
    public class Track
    {
        public string TrackId { get; set; }
        public string Name { get; set; }
        public string Artist { get; set; }
        public string Album { get; set; }
        public string PlayingTime { get; set; }
        public string Location { get; set; }
    }
}
