/*
 * Session data bundling its expiry time, the identity introspection and the token details.
 */
using System;
using Newtonsoft.Json;

namespace IxmeRen.Lib.Beatport.ResponseModels;

public class SessionResponse 
{
    [JsonProperty("expires")] 
    public DateTime Expires { get; set; }
    
    [JsonProperty("introspect")]
    public IntrospectResponse Introspect { get; set; }
    
    [JsonProperty("token")]
    public TokenResponse Token { get; set; }
}
