namespace IxmeRen.Lib.FloMusic.Models.AdditionalModels
{
    /// <summary>
    /// One label credited on an album, ordered by DispSn.
    /// </summary>
    public class AlbumLabel
    {
        public int LabelId { get; set; }
        public int DispSn { get; set; }
        /// <summary>
        /// Name of the publisher of the album
        /// </summary>
        public string? LabelNm { get; set; }
    }
}
