namespace IxmeRen.Lib.YouTube.Core.Models.ResponseModels.YouTubeMusic
{
    /// <summary>
    /// An action returned after a library change. Each field is null when the response omits it.
    /// </summary>
    public class Action
    {
        [Newtonsoft.Json.JsonProperty("clickTrackingParams")]
        public string? ClickTrackingParams { get; set; }

        [Newtonsoft.Json.JsonProperty("musicLibraryStatusUpdateCommand")]
        public MusicLibraryStatusUpdateCommand? MusicLibraryStatusUpdateCommand { get; set; }

        /// <summary>
        /// Mapped as a string, so it only fits responses that send this field as plain text.
        /// </summary>
        [Newtonsoft.Json.JsonProperty("openPopupAction")]
        public string? OpenPopupAction { get; set; }
    }
}
