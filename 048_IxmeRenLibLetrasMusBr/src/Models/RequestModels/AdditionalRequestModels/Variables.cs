/*
 * GraphQL variables object: it carries the credentials under input for sign-in and has no input
 * set for the user id query.
 */
using Newtonsoft.Json;

namespace IxmeRen.Lib.LetrasMusBr.Models.RequestModels.AdditionalRequestModels;

internal class Variables
{
    [JsonProperty("input")]
    public Input Input { get; set; }
}
