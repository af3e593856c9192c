using Newtonsoft.Json;

namespace IxmeRen.Lib.LetrasMusBr.Models.User;

/// <summary>
/// User data model
/// </summary>
public class User
{
    /// <summary>
    /// Viewer data
    /// </summary>
    [JsonProperty("data")]
    public ViewerData? Data { get; set; }
}

/// <summary>
/// Container for the current viewer
/// </summary>
public class ViewerData
{
    /// <summary>
    /// Current viewer
    /// </summary>
    [JsonProperty("viewer")]
    public Viewer? Viewer { get; set; }
}

/// <summary>
/// Current viewer data
/// </summary>
public class Viewer
{
    /// <summary>
    /// User's account id, not the playlist id
    /// </summary>
    [JsonProperty("userID")]
    public string UserId { get; set; }
}
