/*
 * Root of an album track response; it maps only the framework updates.
 */
namespace IxmeRen.Lib.YouTube.Core.Models.ResponseModels.YouTubeMusic
{
    public class AlbumTrackRootObject
    {
        [Newtonsoft.Json.JsonProperty("frameworkUpdates")]
        public FrameworkUpdates FrameworkUpdates { get; set; }
    }
}
