/*
 * Exposes the user's playlists, albums, tracks and artists as async calls over OpenTidlClient.
 * Reads build a GET request with the countryCode query and an include list of related resources,
 * and hand it with a DTO converter to ExecuteMediaItemsRequest. Writes build a request with an
 * idempotency key and a JSON:API body and go through ExecuteAsync; bulk changes are batched with
 * SplitList(20) and sent one after another. The Prepare helpers at the end are shared by all
 * calls, so header or query changes there affect every request.
 */
using IxmeRen.Abstractions.RestSharp;
using IxmeRen.Abstractions.RestSharp.Extensions;
using IxmeRen.Lib.Tidl.Extensions;
using IxmeRen.Lib.Tidl.Helper.DtoConverters;
using IxmeRen.Lib.Tidl.Helper.DtoConverters.Base;
using IxmeRen.Lib.Tidl.Models.Base;
using IxmeRen.Lib.Tidl.Models.Dto;
using IxmeRen.Lib.Tidl.Models.Dto.Base;
using IxmeRen.Lib.Tidl.Models.Items.MediaItems;
using IxmeRen.Lib.Tidl.Models.ModifyUserCollectionModels.Base;
using IxmeRen.Lib.Tidl.Models.Playlist;
using IxmeRen.Lib.Tidl.Models.Relationships.Items;
using IxmeRen.Shared.SharedAbstractions.Extensions;
using RestSharp;

namespace IxmeRen.Lib.Tidl.Methods;

public class OpenTidlSession
{
    private OpenTidlClient OpenTidlClient { get; }

    /// <summary>
    /// Read from the client's configuration on each access, so every request uses the current
    /// user's country.
    /// </summary>
    public string CountryCode => OpenTidlClient.Configuration.User.UserAttributes.Country;

    /// <summary>
    /// Leaves OpenTidlClient null; CountryCode and every request method need the client given by
    /// the other constructor.
    /// </summary>
    public OpenTidlSession()
    {
    }

    public OpenTidlSession(OpenTidlClient client)
    {
        OpenTidlClient = client;
    }

    #region UserCollection

    /// <summary>
    /// Shared by the add and delete methods: each batch becomes one request listing its ids tagged
    /// with itemType. Batches are awaited in order, so if one throws, earlier batches stay applied
    /// and later ones are not sent.
    /// </summary>
    private async Task ModifyUserCollectionItems(
        string endpoint,
        IEnumerable<string> ids,
        string itemType,
        Method method)
    {
        var chunks = ids.SplitList(20);
        foreach (var chunk in chunks)
        {
            var request = PrepareModifyUserCollectionRequest(endpoint, chunk, itemType, method);

            await OpenTidlClient.ExecuteAsync(request);
        }
    }

    #endregion

    #region Playlists

    /// <summary>
    /// New playlists are always created with access type "PUBLIC", which UpdatePlaylist can change.
    /// The first converted DTO is returned, so an empty result throws InvalidOperationException
    /// from First.
    /// </summary>
    public async Task<TidalPlaylistPreviewDto> CreatePlaylist(string name, string description)
    {
        var request = PrepareModifyRequest(
            "/playlists",
            new ModifyItemRequestModel<PlaylistCreationModel> { Data = new PlaylistCreationModel(name, description, "PUBLIC") },
            Method.Post);

        return (await OpenTidlClient.ExecuteMediaItemsRequest<PlaylistItem, TidalPlaylistPreviewDto>(request,
            new TidalPlaylistDtoConverter())).First();
    }

    /// <summary>
    /// accessType is sent as given; TidalAccessTypeHelper.GetAccessType produces the "PUBLIC" and
    /// "PRIVATE" strings.
    /// </summary>
    public Task UpdatePlaylist(string id, string name, string description, string accessType)
    {
        var request = PrepareModifyRequest(
            Const.Endpoints.Playlist(id),
            new ModifyItemRequestModel<PlaylistUpdateModel> { Data = new PlaylistUpdateModel(id, name, description, accessType) },
            Method.Patch);

        return OpenTidlClient.ExecuteAsync(request);
    }

    /// <summary>
    /// Sends a DELETE with only an idempotency key: no body and no countryCode query.
    /// </summary>
    public Task DeletePlaylist(string id)
    {
        var request = PrepareIdempotentRequest(Const.Endpoints.Playlist(id), Method.Delete);

        return OpenTidlClient.ExecuteAsync(request);
    }

    /// <summary>
    /// Each batch of entries becomes one DELETE whose body lists both the track id and the entry's
    /// item id, the pairs GetTrackEntries reads from a playlist. Batches run in order, as in
    /// ModifyUserCollectionItems.
    /// </summary>
    public async Task DeletePlaylistTracks(string playlistId, IEnumerable<TidalPlaylistTrackEntry> trackEntries)
    {
        var chunks = trackEntries.SplitList(20);
        foreach (var chunk in chunks)
        {
            var request = PrepareModifyRequest(
                Const.Endpoints.PlaylistTracks(playlistId),
                new ModifyItemsRequestModel<PlaylistTrackItem>
                {
                    Data = chunk.Select(x => new PlaylistTrackItem(x.Id, x.MediaItemId)).ToList()
                },
                Method.Delete);

            await OpenTidlClient.ExecuteAsync(request);
        }
    }

    /// <summary>
    /// Common path for collection reads: a GET on the collection endpoint with countryCode, whose
    /// response and included resources the converter turns into DTOs. The includes parameter
    /// defaults to null, which leaves the include parameter off.
    /// </summary>
    private Task<List<TDto>> GetUserMediaItems<TData, TDto>(
        string endpoint,
        IDtoConverter<TData, TDto> converter,
        string includes = null)
        where TDto : TidalDtoBase
    {
        var request = PrepareUserCollectionRequest(endpoint, Method.Get);
        if (!includes.IsNullOrEmpty()) request = request.WithIncludes(includes);

        return OpenTidlClient.ExecuteMediaItemsRequest(request, converter);
    }

    public Task<List<TidalPlaylistPreviewDto>> GetUserPlaylistPreviews() =>
        GetUserMediaItems<List<ItemBase>, TidalPlaylistPreviewDto>(
            "/userCollectionPlaylists/me/relationships/items",
            new TidalPlaylistCollectionDtoConverter(),
            "items,items.coverArt");

    #endregion

    #region Albums

    /// <summary>
    /// The include paths decide which related resources arrive in the included list; the album
    /// collection converter indexes artists and artworks from there, which items.artists and
    /// items.coverArt request.
    /// </summary>
    public Task<List<TidalAlbumPreviewDto>> GetUserAlbumPreviews() =>
        GetUserMediaItems<List<ItemBase>, TidalAlbumPreviewDto>(
            "/userCollectionAlbums/me/relationships/items",
            new TidalAlbumCollectionDtoConverter(),
            "items,items.artists,items.coverArt");

    #endregion

    #region Tracks

    public Task<List<TidalTrackDto>> GetUserTracks() =>
        GetUserMediaItems<List<ItemBase>, TidalTrackDto>(
            "/userCollectionTracks/me/relationships/items",
            new TidalTrackDtoConverter<List<ItemBase>>(),
            "items,items.artists,items.genres,items.albums,items.albums.coverArt");

    #endregion

    #region Artists

    public Task<List<TidalArtistDto>> GetUserArtists() =>
        GetUserMediaItems<List<ItemBase>, TidalArtistDto>(
            "/userCollectionArtists/me/relationships/items",
            new TidalArtistDtoConverter(),
            "items,items.profileArt");

    #endregion

    #region MediaItems

    /// <summary>
    /// Fetches one item at endpoint/id with the given includes and returns the first converted DTO;
    /// First throws if the converter yields none.
    /// </summary>
    private async Task<TDto> GetMediaItemById<TData, TDto>(
        string endpoint,
        IDtoConverter<TData, TDto> converter,
        string id,
        string includes)
        where TData : ItemBase
        where TDto : TidalDtoBase
    {
        var request = PrepareMediaItemRequest(endpoint, id, Method.Get)
            .WithIncludes(includes);

        return (await OpenTidlClient.ExecuteMediaItemsRequest(request, converter)).First();
    }

    #region Playlist

    /// <summary>
    /// Makes two requests in sequence, the playlist with its cover art and then its tracks, and
    /// combines them; a failure in either fails the whole call.
    /// </summary>
    public async Task<TidalPlaylistDto> GetPlaylistById(string id)
    {
        var playlist = await GetMediaItemById<PlaylistItem, TidalPlaylistPreviewDto>("/playlists", new TidalPlaylistDtoConverter(), id,
            "coverArt");

        var tracks = await GetPlaylistTracks(id);

        return new TidalPlaylistDto(playlist, tracks);
    }

    #endregion

    #region Album

    /// <summary>
    /// Uses the same two-step pattern as GetPlaylistById, with genres and artists added to the
    /// album request.
    /// </summary>
    public async Task<TidalAlbumDto> GetAlbumById(string id)
    {
        var album = await GetMediaItemById<AlbumItem, TidalAlbumPreviewDto>("/albums", new TidalAlbumDtoConverter(), id,
            "coverArt,genres,artists");

        var tracks = await GetAlbumTracks(id);

        return new TidalAlbumDto(album, tracks);
    }

    #endregion

    #endregion

    #region MediaItemsTracks

    /// <summary>
    /// Reads endpoint/id/relationships/items with a fixed include list, so playlist and album track
    /// reads request the same related resources.
    /// </summary>
    private Task<List<TidalTrackDto>> GetMediaItemTracksById<TData>(
        string endpoint,
        IDtoConverter<TData, TidalTrackDto> converter,
        string id)
    {
        var request = PrepareMediaItemTracksRequest(endpoint, id, Method.Get)
            .WithIncludes("items,items.artists,items.genres,items.albums,items.albums.coverArt,items.thumbnailArt");

        return OpenTidlClient.ExecuteMediaItemsRequest(request, converter);
    }

    /// <summary>
    /// Playlist track data is read as PlaylistTrackItem entries with their own converter. Album
    /// tracks are read as plain items with the track converter that collections and search also
    /// use.
    /// </summary>
    public Task<List<TidalTrackDto>> GetPlaylistTracks(string id) =>
        GetMediaItemTracksById<List<PlaylistTrackItem>>("/playlists", new TidalMediaItemTracksDtoConverter(), id);
    public Task<List<TidalTrackDto>> GetAlbumTracks(string id) =>
        GetMediaItemTracksById<List<ItemBase>>("/albums", new TidalTrackDtoConverter<List<ItemBase>>(), id);

    #endregion

    #region Add

    /// <summary>
    /// Add and delete differ only in the HTTP method; both route through ModifyUserCollectionItems.
    /// </summary>
    private Task AddUserCollectionItems(string endpoint, IEnumerable<string> ids, string itemType) =>
        ModifyUserCollectionItems(endpoint, ids, itemType, Method.Post);

    #region Playlists

    /// <summary>
    /// Adding to a playlist reuses the user-collection path, with the playlist's tracks endpoint
    /// and item type "tracks".
    /// </summary>
    public Task AddPlaylistTracks(string playlistId, IEnumerable<string> ids) =>
        AddUserCollectionItems(Const.Endpoints.PlaylistTracks(playlistId), ids, "tracks");

    #endregion

    #region UserCollection

    public Task AddUserAlbums(IEnumerable<string> ids) =>
        AddUserCollectionItems("/userCollectionAlbums/me/relationships/items", ids, "albums");

    public Task AddUserTracks(IEnumerable<string> ids) =>
        AddUserCollectionItems("/userCollectionTracks/me/relationships/items", ids, "tracks");

    public Task AddUserArtists(IEnumerable<string> ids) =>
        AddUserCollectionItems("/userCollectionArtists/me/relationships/items", ids, "artists");

    #endregion

    #endregion

    #region Delete

    private Task DeleteUserCollectionItems(string endpoint, IEnumerable<string> ids, string itemType) =>
        ModifyUserCollectionItems(endpoint, ids, itemType, Method.Delete);

    public Task DeleteUserAlbums(IEnumerable<string> ids) =>
        DeleteUserCollectionItems("/userCollectionAlbums/me/relationships/items", ids, "albums");

    public Task DeleteUserTracks(IEnumerable<string> ids) =>
        DeleteUserCollectionItems("/userCollectionTracks/me/relationships/items", ids, "tracks");

    public Task DeleteUserArtists(IEnumerable<string> ids) =>
        DeleteUserCollectionItems("/userCollectionArtists/me/relationships/items", ids, "artists");

    #endregion

    #region Search

    /// <summary>
    /// Builds the request directly from the search endpoint with countryCode and includes, and
    /// unlike the other reads passes an extra argument of 1 to ExecuteMediaItemsRequest.
    /// </summary>
    private Task<List<TDto>> SearchMediaItems<TData, TDto>(
        string endpoint,
        IDtoConverter<TData, TDto> converter,
        string includes)
        where TDto : TidalDtoBase
    {
        var request = 
            RestSharpRequest.RequestPrepare(endpoint, Method.Get)
            .WithQueryParameters(GetBaseQueryParams())
            .WithIncludes(includes);
        

        return OpenTidlClient.ExecuteMediaItemsRequest(request, converter, 1);
    }
    
    /// <summary>
    /// Search include paths start at the relationship named after the result type (tracks, albums,
    /// artists) instead of items.
    /// </summary>
    public Task<List<TidalTrackDto>> SearchTracks(string query) =>
        SearchMediaItems(Const.Endpoints.SearchTracks(query), new TidalTrackDtoConverter<List<ItemBase>>(),
            "tracks,tracks.artists,tracks.genres,tracks.albums,tracks.albums.coverArt");

    /// <summary>
    /// Album search also includes each album's items with their artists and albums, which reach
    /// TidalSearchAlbumDtoConverter alongside the albums.
    /// </summary>
    public Task<List<TidalAlbumDto>> SearchAlbums(string query) =>
        SearchMediaItems(Const.Endpoints.SearchAlbums(query), new TidalSearchAlbumDtoConverter(),
            "albums,albums.coverArt,albums.genres,albums.artists,albums.items,albums.items.artists,albums.items.albums");

    public Task<List<TidalArtistDto>> SearchArtists(string query) =>
        SearchMediaItems(Const.Endpoints.SearchArtists(query), new TidalArtistDtoConverter(),
            "artists,artists.profileArt");
    
    #endregion

    #region Utilities

    private RestRequest PrepareUserCollectionRequest(string endpoint, Method method) =>
        endpoint 
            .RequestPrepare(method)
            .WithQueryParameters(GetBaseQueryParams());

    /// <summary>
    /// Joins endpoint and id with a slash, e.g. "/albums" and "42" give "/albums/42".
    /// </summary>
    private RestRequest PrepareMediaItemRequest(string endpoint, string mediaItemId, Method method) =>
        (endpoint + "/" + mediaItemId)
            .RequestPrepare(method)
            .WithQueryParameters(GetBaseQueryParams());

    /// <summary>
    /// E.g. "/playlists" and id "p1" give "/playlists/p1/relationships/items".
    /// </summary>
    private RestRequest PrepareMediaItemTracksRequest(string endpoint, string mediaItemId, Method method) =>
        (endpoint + "/" + mediaItemId + "/relationships/items")
            .RequestPrepare(method)
            .WithQueryParameters(GetBaseQueryParams());

    /// <summary>
    /// Wraps each id in a ModifyItemBase with the item type, so one body carries a whole batch.
    /// </summary>
    private RestRequest PrepareModifyUserCollectionRequest(string endpoint,
        IEnumerable<string> ids,
        string itemType,
        Method method) =>
        PrepareModifyRequest(
            endpoint,
            new ModifyUserCollectionModel
            {
                Data = ids.Select(x => new ModifyItemBase(x, itemType)).ToList()
            },
            method);

    /// <summary>
    /// A fresh Guid is made for each built request, so every batch and every call gets its own key,
    /// while the key stays fixed for that request object.
    /// </summary>
    private RestRequest PrepareIdempotentRequest(string endpoint, Method method) =>
        endpoint
            .RequestPrepare(method)
            .WithHeaders(new Dictionary<string, string>
            {
                { "Idempotency-Key", Guid.NewGuid().ToString() }
            });

    /// <summary>
    /// Adds the JSON body and the JSON:API content type on top of the idempotency header, so every
    /// write carries all three.
    /// </summary>
    private RestRequest PrepareModifyRequest(string endpoint, object body, Method method) =>
        PrepareIdempotentRequest(endpoint, method)
            .WithJsonBody(body)
            .WithHeaders(new Dictionary<string, string>
            {
                { "Content-Type", "application/vnd.api+json" }
            });
    
    /// <summary>
    /// A new dictionary is built per request, reading CountryCode each time.
    /// </summary>
    private Dictionary<string, string> GetBaseQueryParams() =>
        new Dictionary<string, string>
        {
            ["countryCode"] = CountryCode
        };
    #endregion
}
