/*
 * A track read from JSON whose equality and hash use only Title, so sets of tracks keep one track
 * per title.
 */
using System;
using System.Globalization;
using Newtonsoft.Json;

namespace IxmeRen.Lib.AccuRadioUrl.Models.ResponseModels;

public class Track : IEquatable<Track>
{
    private string _duration;
    
    [JsonProperty("duration")]
    public string Duration
    {
        get => _duration;
        set
        {
            _duration = value;

            // Invariant culture makes "215.5" parse the same in every locale; a null or
            // non-numeric duration throws during deserialization.
            var parsedDuration = double.Parse(value, CultureInfo.InvariantCulture);

            // 215.5 seconds formats as "03:35"; mm leaves out hours, so 3725 seconds shows as
            // "02:05".
            FormattedDuration = TimeSpan.FromSeconds(parsedDuration).ToString(@"mm\:ss");
        }
    }
    
    public string FormattedDuration { get; private set; }
    
    [JsonProperty("title")]
    public string Title { get; init; }
    
    [JsonProperty("track_artist")]
    public string Artist { get; set; }
    
    [JsonProperty("album")]
    public TrackAlbum Album { get; set; }
    
    /// <summary>
    /// Throws when Album is null.
    /// </summary>
    public string ImageLink => Constants.StaticTracksImageBaseUrl + Album.ImagePath;
    
    public bool Equals(Track other) => other != null && Title.Equals(other.Title);
    public override bool Equals(object other) => other is Track m && Equals(m);
    public override int GetHashCode() => Title.GetHashCode();
}
