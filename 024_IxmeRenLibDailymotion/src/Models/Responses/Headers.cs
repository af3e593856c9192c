/*
 * Maps status, code, error message, warnings and result count, all as strings.
 * DataResponse.Headers is a list of strings, not this type.
 */
using Newtonsoft.Json;

namespace IxmeRen.Lib.Dailymotion.Models.Responses;

public class Headers
{
    [JsonProperty("status")]
    public string Status { get; set; }

    [JsonProperty("code")]
    public string Code { get; set; }

    [JsonProperty("error_message")]
    public string ErrorMessage { get; set; }

    [JsonProperty("warnings")]
    public string Warnings { get; set; }

    [JsonProperty("results_count")]
    public string ResultsCount { get; set; }
}
