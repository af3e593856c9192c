namespace IxmeRen.Lib.FloMusic.Models.AdditionalModels
{
    /// <summary>
    /// One cover variant; several sizes of the same picture are listed.
    /// </summary>
    public class Image
    {
        /// <summary>
        /// Dimensions of image
        /// </summary>
        public int Size { get; set; }
        /// <summary>
        /// Url to the image provided by Flo
        /// </summary>
        public string? Url { get; set; }
    }
}
