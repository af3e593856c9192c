using Newtonsoft.Json;

namespace IxmeRen.Lib.Bilibili.ResponseModels;

/// <summary>
/// The envelope of Bilibili's API answers; a non-zero code is a refusal, told in the message.
/// </summary>
public class BilibiliResponse<TData> where TData : class
{
    [JsonProperty("code")]
    public int Code { get; set; }

    [JsonProperty("message")]
    public string? Message { get; set; }

    [JsonProperty("data")]
    public TData? Data { get; set; }
}
