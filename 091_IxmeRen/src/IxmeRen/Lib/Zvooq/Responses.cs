/*
 * Maps the JSON envelope of Zvooq replies, where everything sits under result. That result is read
 * either as the fixed Result shape or, through ZvooqResponse<T>, as raw JSON. Collections stay as
 * JObject or JArray so the client can walk their keyed entries itself.
 */
using Newtonsoft.Json.Linq;

namespace IxmeRen.Lib.Zvooq;

internal class ZvooqResponse<T>
{
    public T result { get; set; }
}
    
internal class ZvooqResponse
{
    public Result result { get; set; }
    public object errors { get; set; }
}

internal class Result
{
    public bool success { get; set; }
    public Data<string> auth { get; set; }
    public Data<string> sauth { get; set; }
    public JObject playlists { get; set; }
    
    public Search search { get; set; }
    
    public JObject releases { get; set; }
    public JObject tracks { get; set; }
}

internal class Search 
{
    public Tracks tracks { get; set; }
    
}

internal class Tracks
{
    public JArray items { get; set; }
}

internal class Data<T>
{
    public T value { get; set; }
}
