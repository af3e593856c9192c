/*
 * Shapes of Dailymotion error JSON. DailymotionApiClient reads error.message, while ErrorResponse
 * maps a separate error_description field.
 */
using Newtonsoft.Json;

namespace IxmeRen.Lib.Dailymotion.Models.Responses;

internal class DailymotionApiErrorResponse
{
    [JsonProperty("error")]
    public Error Error { get; set; }
}

internal class Error
{
    [JsonProperty("code")]
    public string Code { get; set; }

    [JsonProperty("message")]
    public string Message { get; set; }
}

internal class ErrorResponse
{
    [JsonProperty("error_description")]
    public string ErrorDescription { get; set; }
}
