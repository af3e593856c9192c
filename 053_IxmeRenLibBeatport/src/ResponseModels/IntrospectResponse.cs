/*
 * Identity details for the signed-in session: numeric application, user and person ids, name
 * fields, one scope string and a feature list. If an integer key is absent from the JSON, that id
 * stays at 0.
 */
using Newtonsoft.Json;

namespace IxmeRen.Lib.Beatport.ResponseModels;

public class IntrospectResponse 
{
    [JsonProperty("application_id")]
    public int ApplicationId { get; set; }
    
    [JsonProperty("user_id")]
    public int UserId { get; set; }
    
    [JsonProperty("username")]
    public string Username { get; set; }
    
    [JsonProperty("first_name")]
    public string FirstName { get; set; }
    
    [JsonProperty("last_name")]
    public string LastName { get; set; }
    
    [JsonProperty("scope")]
    public string Scope { get; set; }
    
    [JsonProperty("feature")]
    public string[] Feature { get; set; }
    
    [JsonProperty("person_id")]
    public int PersonId { get; set; }
}
