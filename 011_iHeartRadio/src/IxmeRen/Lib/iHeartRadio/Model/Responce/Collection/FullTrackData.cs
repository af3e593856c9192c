using IxmeRen.Lib.iHeartRadio.Model.Responce.Collection.Base;

namespace IxmeRen.Lib.iHeartRadio.Model.Responce.Collection
{
    /// <summary>
    /// Full track record of a collection; its Id comes from MusicItemDataBase.
    /// </summary>
    public class FullTrackData : MusicItemDataBase
    {
        public string Title { get; set; }
        public string ArtistName { get; set; }
        public string AlbumName { get; set; }
        /// <summary>
        /// Seconds; reads as 0 when absent.
        /// </summary>
        public int Duration { get; set; }
    }
}
