/*
 * Maps one music action: its click tracking string, a library status update command, and a popup
 * kept as raw JSON. Each part stays null when its key is absent.
 */
namespace IxmeRen.Lib.YouTube.Core.Models.ResponseModels.YouTubeMusic
{
    public class Action
    {
        [Newtonsoft.Json.JsonProperty("clickTrackingParams")]
        public string? ClickTrackingParams { get; set; }

        [Newtonsoft.Json.JsonProperty("musicLibraryStatusUpdateCommand")]
        public MusicLibraryStatusUpdateCommand? MusicLibraryStatusUpdateCommand { get; set; }

        /// <summary>
        /// The popup to show, sent as an object.
        /// </summary>
        [Newtonsoft.Json.JsonProperty("openPopupAction")]
        public Newtonsoft.Json.Linq.JObject? OpenPopupAction { get; set; }
    }
}
