namespace IxmeRen.Lib.FloMusic.Models.AdditionalModels
{
    /// <summary>
    /// A text and URL pair as returned by the service.
    /// </summary>
    public class Link
    {
        /// <summary>
        /// Text associated with the link
        /// </summary>
        public string? Text { get; set; }
        /// <summary>
        /// Actual link
        /// </summary>
        public string? Url { get; set; }
    }
}
