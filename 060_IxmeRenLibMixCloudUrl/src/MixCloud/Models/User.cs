using Newtonsoft.Json;

namespace IxmeRen.Lib.MixCloud.Models;

/// <summary>
/// A Mixcloud account; its user name is the first segment of its pages' paths.
/// </summary>
public class User
{
    [JsonProperty("username")]
    public string UserName { get; set; }

    [JsonProperty("name")]
    public string Name { get; set; }
}
