/*
 * Detailed track record: ids, names, duration, volume and position, scoring values, image paths,
 * flags, rights and label.
 */
namespace iHeartRadio.Parser.Model.Responce.Track.Submodel
{
    public class Track
    {
        public int artistId { get; set; }
        public int albumId { get; set; }
        public int trackId { get; set; }
        public string title { get; set; }
        public string artist { get; set; }
        public string album { get; set; }
        public object copyright { get; set; }
        public int trackDuration { get; set; }
        public int volumeNumber { get; set; }
        public int trackNumber { get; set; }
        public object version { get; set; }
        /// <summary>
        /// A plain flag, and nothing here ties it to playbackRights.onDemand.
        /// </summary>
        public bool streamReady { get; set; }
        public object albumCalculatedType { get; set; }
        public int albumNrOfVolumes { get; set; }
        public int popularity { get; set; }
        /// <summary>
        /// searchScore, hotness, familiarity and score are doubles, while popularity is an int.
        /// </summary>
        public double searchScore { get; set; }
        public string imagePath { get; set; }
        public object previewPath { get; set; }
        public object lastUpdated { get; set; }
        public int sortOrder { get; set; }
        /// <summary>
        /// artistName sits beside artist; both are strings and nothing here keeps them equal.
        /// </summary>
        public string artistName { get; set; }
        public bool explicitLyrics { get; set; }
        public double hotness { get; set; }
        public double familiarity { get; set; }
        public int lyricsId { get; set; }
        public double score { get; set; }
        public object rank { get; set; }
        public bool modifyArt { get; set; }
        public PlaybackRights playbackRights { get; set; }
        public RecordLabel recordLabel { get; set; }
        public object externalTrackId { get; set; }
    }
}
