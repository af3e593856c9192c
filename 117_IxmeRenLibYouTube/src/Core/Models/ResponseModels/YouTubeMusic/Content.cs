#nullable disable

namespace IxmeRen.Lib.YouTube.Core.Models.ResponseModels.YouTubeMusic;

/// <summary>
/// Entry of an account section: either a nested item section or one account.
/// </summary>
public class Content
{
    [Newtonsoft.Json.JsonProperty("accountItemSectionRenderer")]
    public AccountItemSectionRenderer AccountItemSectionRenderer { get; set; }

    [Newtonsoft.Json.JsonProperty("accountItem")]
    public AccountItem AccountItem { get; set; }
}
