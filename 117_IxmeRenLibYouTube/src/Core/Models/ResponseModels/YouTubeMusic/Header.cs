#nullable disable

namespace IxmeRen.Lib.YouTube.Core.Models.ResponseModels.YouTubeMusic;

/// <summary>
/// Header of an account section: the account's e-mail either as a title or in a Google account header.
/// </summary>
public class Header
{
    [Newtonsoft.Json.JsonProperty("accountItemSectionHeaderRenderer")]
    public AccountItemSectionHeaderRenderer AccountItemSectionHeaderRenderer { get; set; }

    [Newtonsoft.Json.JsonProperty("googleAccountHeaderRenderer")]
    public GoogleAccountHeaderRenderer GoogleAccountHeaderRenderer { get; set; }
}
