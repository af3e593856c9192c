using Newtonsoft.Json;

namespace IxmeRen.Lib.Pandora.Models.Requests.Base;

/// <summary>
/// A request to the web API: the endpoint path it is posted to, and the body fields that the
/// derived request adds. The path is not part of the body.
/// </summary>
internal abstract class Request
{
    [JsonIgnore] public string Endpoint { get; }

    protected Request(string endpoint)
    {
        Endpoint = endpoint;
    }
}
