/*
 * Track fields read from page text; any of them may be null.
 */
namespace IxmeRen.Lib.KuGou.Model {
    public class Track {
        public string? Title { get; set; }
        public string? Artist { get; set; }
        public string? Duration { get; set; }
    }
}
