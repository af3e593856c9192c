/*
 * Shared query building, item fetching and image-link filling for one item type. Each static
 * Add…ToQueryParameters helper writes one key into the dictionary it is given and returns that
 * same dictionary, so calls can be chained. GetItemsResponse then sends the dictionary to the
 * user's Items endpoint.
 */
using IxmeRen.Abstractions;
using IxmeRen.Abstractions.RestSharp;
using IxmeRen.Abstractions.RestSharp.Extensions;
using IxmeRen.Lib.Emby.Core.Models;
using IxmeRen.Lib.Emby.Core.Models.ResponseModels;
using RestSharp;

namespace IxmeRen.Lib.Emby.Core.Endpoints;

public class ItemEndpoint<T> where T: Item
{
    protected readonly RequestHelperBase RequestHelper;
    
    private const string ImageSize = "256";
    /// <summary>
    /// {0} is the API root, {1} the item id, {2} the size used for both height and width, and {3}
    /// the primary image tag.
    /// </summary>
    private const string ImageUrl = "{0}/Items/{1}/Images/Primary?height={2}&width={2}&quality=90&tag={3}";
    
    public ItemEndpoint(RequestHelperBase requestHelper)
    {
        RequestHelper = requestHelper;
    }
    
    public Task<ItemResponse<T>> GetItemsResponse(Dictionary<string, string> queryParameters)
    {
        // Always overwrites any Fields value, in the caller's own dictionary.
        queryParameters["Fields"] = "AudioInfo,ParentId,Genres,Path";
        var request = RestSharpRequest.ApiActionAsync<ItemResponse<T>>(
            RequestHelper.BaseRequest(
                $"/Users/{RequestHelper.UserId}/Items", 
                Method.Get, 
                queryParameters)
        );
        
        return request;
    }

    public static Dictionary<string, string> AddRecursiveToQueryParameters(Dictionary<string, string> queryParameters)
    {
        queryParameters["Recursive"] = "true";
        return queryParameters;
    }

    public static Dictionary<string, string> AddParentIdToQueryParameters(Dictionary<string, string> queryParameters, string parentId)
    {
        queryParameters["ParentId"] = parentId;
        return queryParameters;
    }

    public static Dictionary<string, string> AddIncludeItemTypesToQueryParameters(Dictionary<string, string> queryParameters,
        string itemTypes)
    {
        queryParameters["IncludeItemTypes"] = itemTypes;
        return queryParameters;
    }

    public static Dictionary<string, string> AddFolderFilterToQueryParameters(Dictionary<string, string> queryParameters, bool isFolder)
    {
        // Appends to an existing filter. For example, Filters=IsFavorite with isFolder true
        // becomes "IsFavorite,IsFolder".
        queryParameters.TryGetValue("Filters", out var currentFilterStr);
        
        currentFilterStr = isFolder ? string.Join(',', currentFilterStr, "IsFolder") : string.Join(',', currentFilterStr, "IsNotFolder");
        queryParameters["Filters"] = currentFilterStr;
        
        return queryParameters;
    }
    
    public Dictionary<string, string> AddUserIdToQueryParameters(Dictionary<string, string> queryParameters)
    {
        queryParameters["userId"] = RequestHelper.UserId;
        
        return queryParameters;
    }

    public void SetImageLink(Item item)
    {
        // Items without image tags keep ImageLink null. Otherwise the link looks like
        // "{root}/Items/42/Images/Primary?height=256&width=256&quality=90&tag=abc".
        if (item.ImageTags == null) return;
        
        item.ImageLink = string.Format(
            ImageUrl,
            RequestHelper.ApiRoot,
            item.Id,
            ImageSize,
            item.ImageTags.Primary
        );
    }

    public void SetImageLinkForList(List<T> items)
    {
        foreach (var item in items) SetImageLink(item);
    }
}
