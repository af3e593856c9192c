using System.Collections.Generic;

namespace IxmeRen.Lib.FloMusic.Models.AdditionalModels
{
    /// <summary>
    /// Describes image sizes the service can render from one URL format.
    /// </summary>
    public class ImageFormater
    {
        /// <summary>
        /// Available dimensions
        /// </summary>
        public List<int>? AvailableSizeList { get; set; }
        /// <summary>
        /// Straight format for Url
        /// </summary>
        public string? UrlFormat { get; set; }
        /// <summary>
        /// Passed through as sent; no values are checked.
        /// </summary>
        public string? Type { get; set; }
    }
}
