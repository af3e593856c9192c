/*
 * Holds the CSRF token that AuthorizeAsync sends with the login form.
 */
using Newtonsoft.Json;

namespace IxmeRen.Lib.Beatport.ResponseModels;

public class CsrfTokenResponse
{
    [JsonProperty("csrfToken")]
    public string CsrfToken { get; set; }
}
