namespace IxmeRen.Lib.Spinitron.Model
{
    /// <summary>
    /// Represents a single track in a Spinitron playlist. This track is simple and only contains the title and artist.
    /// </summary>
    public class Track
    {
        /// <summary>
        /// Both values come from span text with surrounding whitespace trimmed.
        /// </summary>
        public string Title { get; set; }
        public string Artist { get; set; }
    }
}
