/*
 * Channel details read from JSON; whichever image id field is read sets ImageId, which also
 * rebuilds ImageLink.
 */
using Newtonsoft.Json;

namespace IxmeRen.Lib.AccuRadioUrl.Models.ResponseModels;

public class PlaylistDetails
{
    [JsonProperty("name")]
    public string Title { get; set; }
    [JsonProperty("description")]
    public string Description { get; set; }
    public string ImageLink { get; private set; }
    public string ImageId
    {
        get => _imageId;
        set
        {
            _imageId = value;
            // An id of "abc" gives the tiles prefix followed by "abc.jpg"; a null id gives a link
            // ending in just ".jpg".
            ImageLink = Constants.StaticPlaylistImageBaseUrl + value + ".jpg";
        }
    }

    private string _imageId;
    
    /// <summary>
    /// Both "uoldid" and "oldid" write through ImageId, so if both are present the one later in the
    /// JSON wins.
    /// </summary>
    [JsonProperty("uoldid")]
    private string ParsedImageId1
    {
        set => ImageId = value;
    }

    [JsonProperty("oldid")]
    private string ParsedImageId2
    {
        set => ImageId = value;
    }
}
