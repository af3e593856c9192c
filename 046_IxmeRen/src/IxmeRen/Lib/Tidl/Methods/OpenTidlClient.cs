using IxmeRen.Abstractions.Exceptions;
using IxmeRen.Abstractions.RestSharp;
using IxmeRen.Lib.Tidl.Helper.DtoConverters.Base;
using IxmeRen.Lib.Tidl.Models.Base;
using IxmeRen.Lib.Tidl.Models.Dto.Base;
using IxmeRen.Lib.Tidl.Models.Oauth2;
using IxmeRen.Lib.Tidl.Models.User;
using IxmeRen.Shared.Json;
using RestSharp;

namespace IxmeRen.Lib.Tidl.Methods;

/// <summary>
/// Sends requests to the API root with the user's bearer token and reads paged JSON:API answers.
/// </summary>
public class OpenTidlClient
{
    private readonly RestClient _client;

    public OpenTidlClient(Credentials credentials)
        : this(new OpenTidlClientConfiguration(credentials), new RestClient(Const.Endpoints.ApiRoot))
    {
    }

    public OpenTidlClient(OpenTidlClientConfiguration configuration, RestClient client)
    {
        Configuration = configuration;
        _client = client;
    }

    public OpenTidlClientConfiguration Configuration { get; }

    /// <summary>
    /// Reads the signed-in user, whose country the catalogue requests carry.
    /// </summary>
    public async Task<TidalUser> LoadUserAsync()
    {
        var response = await ExecuteAsync(new RestRequest("/users/me"));
        Configuration.User = JsonSerializer.Deserialize<RootDataModel<TidalUser>>(response.Content).Data;
        return Configuration.User;
    }

    /// <summary>
    /// Sends the request with the bearer token; any unsuccessful answer throws.
    /// </summary>
    public async Task<RestResponse> ExecuteAsync(RestRequest request)
    {
        request.AddOrUpdateHeader("Authorization", $"Bearer {Configuration.Credentials.AccessToken}");
        var response = await RestSharpRequest.ApiActionRaw(request, _client);

        if (!response.IsSuccessful)
            throw new FailedHttpRequestException(response);

        return response;
    }

    /// <summary>
    /// Reads the request's pages, following each page's next link, up to maxPages pages, and
    /// converts them together so that related items included on one page serve the others.
    /// </summary>
    internal async Task<List<TDto>> ExecuteMediaItemsRequest<TData, TDto>(RestRequest request,
        IDtoConverter<TData, TDto> converter, int maxPages = int.MaxValue)
        where TDto : TidalDtoBase
    {
        var pages = new List<RootDataModel<TData>>();
        while (request != null && pages.Count < maxPages)
        {
            var response = await ExecuteAsync(request);
            var page = JsonSerializer.Deserialize<RootDataModel<TData>>(response.Content);
            if (page == null)
                break;

            pages.Add(page);
            request = NextPageRequest(page);
        }

        return converter.ConvertToDto(pages);
    }

    /// <summary>
    /// The request for the page after this one; null on the last page. The next link already
    /// holds the query, the includes and the cursor.
    /// </summary>
    private static RestRequest NextPageRequest<TData>(RootDataModel<TData> page) =>
        string.IsNullOrEmpty(page.Links?.Next) ? null : new RestRequest(page.Links.Next);
}
