using Newtonsoft.Json;

namespace IxmeRen.Lib.LiveOne.Model.ResponseModels;

/// <summary>
/// A song's catalog details ("/mixer/catalog/.../songs/{id}/full").
/// </summary>
public class DataTrackFavoriteResponse
{
    [JsonProperty("track")]
    public CatalogTrack Track { get; set; }
}
