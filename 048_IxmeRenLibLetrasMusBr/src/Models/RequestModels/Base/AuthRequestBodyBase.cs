/*
 * Base for GraphQL bodies posted to the auth URL: derived classes supply the query text and
 * variables, which serialize as the query and variables fields.
 */
using IxmeRen.Lib.LetrasMusBr.Models.RequestModels.AdditionalRequestModels;
using Newtonsoft.Json;

namespace IxmeRen.Lib.LetrasMusBr.Models.RequestModels.Base;

internal abstract class AuthRequestBodyBase
{
    [JsonConstructor]
    protected AuthRequestBodyBase(string query, Variables variables)
    {
        Query = query;
        Variables = variables;
    }
    
    [JsonProperty("query")]
    public string Query;

    [JsonProperty("variables")]
    public Variables Variables;
}
