/*
 * Models the account response, whose data object holds the numeric user id and the playlists that
 * Client completes into full permalinks.
 */
using IxmeRen.Lib.Audius.Api.PlaylistApi;
using Newtonsoft.Json;

namespace IxmeRen.Lib.Audius.Api;

public class AccountData
{
    [JsonProperty("user_id")] public int UserId { get; set; }

    [JsonProperty("playlists")] public List<Playlist> Playlists { get; set; }
}

public class AccountResponse
{
    [JsonProperty("data")] public AccountData AccountData { get; set; }
}
