using Newtonsoft.Json;

namespace IxmeRen.Lib.LetrasMusBr.Models;

/// <summary>
/// A base list element
/// </summary>
public class ItemBase
{ 
    /// <summary>
    /// List item Unique identifier
    /// </summary>
    [JsonProperty("ID")]
    public int Id { get; set; }
    
    /// <summary>
    /// List item name
    /// </summary>
    [JsonProperty("Name")]
    public string Name { get; set; }
}
