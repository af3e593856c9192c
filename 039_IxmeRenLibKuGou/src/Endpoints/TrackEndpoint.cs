/*
 * Track lookups by hash, keyword search of songs, and a static helper that pages through the
 * tracks of any item.
 */
using IxmeRen.Lib.KuGou.Models;

namespace IxmeRen.Lib.KuGou.Endpoints;

public class TrackEndpoint : ItemEndpoint<Track>, ISearchable<Track>
{
    protected override string EndpointRoot => EndpointConstants.TrackEndpoint;
    protected override string ParameterName => "song";

    // track endpoint uses hash instead of id
    protected override string IdParameterName => "hash";

    /// <summary>
    /// The caller passes its own root and id key, so ranking id 7 requests the rank root plus
    /// "song" with rankid=7.
    /// </summary>
    public static Task<List<Track>> GetTracksByPlaylistId(string endpointRoot, string idParameterName,
                                                          string id)
    {
        return BaseRequest.GetItemsRequest<Track>(endpointRoot + "song", idParameterName, id);
    }

    #region ISearchable<Track> Members

    public async Task<List<Track>> SearchByKeyword(string keyword)
    {
        return (await BaseRequest.SearchRequest<Search<Track>>(keyword, ParameterName)).Info;
    }

    #endregion
}
