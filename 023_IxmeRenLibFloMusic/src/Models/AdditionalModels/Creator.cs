namespace IxmeRen.Lib.FloMusic.Models.AdditionalModels
{
    /// <summary>
    /// Owner of a channel playlist. CertifiedYn is "Y" or "N".
    /// </summary>
    public class Creator
    {
        /// <summary>
        /// Name of the creator of the playlist
        /// </summary>
        public string? Name { get; set; }
        /// <summary>
        /// Whether the creator is an official Flo profile or not
        /// </summary>
        public string? CertifiedYn { get; set; }
    }
}
