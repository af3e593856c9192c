/*
 * JSON models for a user's favorites and reposts. Client reads each favorite's item id to fetch
 * its track, and checks each repost's untyped item_type to decide how to read its untyped item.
 */
using IxmeRen.Lib.Audius.Api.PlaylistApi;
using IxmeRen.Lib.Audius.Api.TrackApi;
using Newtonsoft.Json;

namespace IxmeRen.Lib.Audius.Api.FavoriteApi;

internal class Favorite
{
    [JsonProperty("favorite_item_id")] public string FavoriteItemId { get; set; }

    [JsonProperty("favorite_type")] public string FavoriteType { get; set; }

    [JsonProperty("user_id")] public string UserId { get; set; }
}

public class Reposts_response
{
    [JsonProperty("data")] public List<Reports> Reposts { get; set; }
}

public class Reports
{
    [JsonProperty("item_type")] public object Type { get; set; }

    [JsonProperty("item")] public object Item { get; set; }
}

internal class Favorites_response
{
    [JsonProperty("data")] public List<Favorite> Data { get; set; }
}
