using Newtonsoft.Json;

namespace IxmeRen.Lib.Tidl.Models.ModifyUserCollectionModels.Base;

/// <summary>
/// An item to add to or remove from a collection, named by its id and type.
/// </summary>
public class ModifyItemBase
{
    public ModifyItemBase(string id, string type)
    {
        Id = id;
        Type = type;
    }

    [JsonProperty("id")]
    public string Id { get; }

    [JsonProperty("type")]
    public string Type { get; }
}

/// <summary>
/// A JSON:API body with one resource object.
/// </summary>
public class ModifyItemRequestModel<T>
{
    [JsonProperty("data")]
    public T Data { get; set; }
}

/// <summary>
/// A JSON:API body with a list of resource objects.
/// </summary>
public class ModifyItemsRequestModel<T>
{
    [JsonProperty("data")]
    public List<T> Data { get; set; } = new();
}

public class ModifyUserCollectionModel : ModifyItemsRequestModel<ModifyItemBase>
{
}
