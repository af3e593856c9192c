/*
 * Body of a browse POST: the session uuid, the folder id and a fixed en-US language tag.
 */
namespace IxmeRen.Lib.UniversalMediaServer.Models.RequestModels;

public class BrowseRequest
{
    public string Uuid { get; }
    
    public string Id { get; }
    
    public string Lang { get; }

    public BrowseRequest(string uuid, string id)
    {
        Uuid = uuid;
        Id = id;
        Lang = "en-US";
    }
}
