namespace iHeartRadio.Parser.Model.Responce.General
{
    /// <summary>
    /// The track a stream item plays.
    /// </summary>
    public class Content
    {
        public int id { get; set; }
        public string title { get; set; }
        public int artistId { get; set; }
        public string artistName { get; set; }
        public int albumId { get; set; }
        public string albumName { get; set; }
        /// <summary>
        /// Seconds; reads as 0 when absent.
        /// </summary>
        public int duration { get; set; }
    }
}
