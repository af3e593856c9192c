using Newtonsoft.Json;

namespace IxmeRen.Lib.DisneyPlus.Models
{
    public class Data
    {
        public DmcVideoBundle DmcVideoBundle { get; set; }

        public DmcSeriesBundle DmcSeriesBundle { get; set; }
    }

    public class Default
    {
        [JsonProperty("content")]
        public string Content { get; set; }
    }

    public class DmcSeriesBundle
    {
        [JsonProperty("series")]
        public Video Video { get; set; }
    }

    public class DmcVideoBundle
    {
        [JsonProperty("video")]
        public Video Video { get; set; }
    }

    public class Full
    {
        [JsonProperty("program")]
        public Program Program { get; set; }

        [JsonProperty("series")]
        public Program Series { get; set; }
    }

    public class JsonVideo
    {
        [JsonProperty("data")]
        public Data Data { get; set; }

        public string MovieTitle => Data.DmcVideoBundle.Video.Text.Title.Full.Program.Default.Content;
        public string SeriesTitle => Data.DmcSeriesBundle.Video.Text.Title.Full.Series.Default.Content;
    }

    public class Program
    {
        [JsonProperty("default")]
        public Default Default { get; set; }
    }

    public class Text
    {
        [JsonProperty("title")]
        public Title Title { get; set; }
    }

    public class Title
    {
        [JsonProperty("full")]
        public Full Full { get; set; }
    }

    public class Video
    {
        [JsonProperty("text")]
        public Text Text { get; set; }
    }
}
