/*
 * Ranking lookups use "rankid" under the rank root, with tracks loaded alongside.
 */
using IxmeRen.Lib.KuGou.Models;

namespace IxmeRen.Lib.KuGou.Endpoints;

public class RankingEndpoint : ItemWithTracksEndpoint<Ranking>
{
    protected override string EndpointRoot => EndpointConstants.RankingEndpoint;
    protected override string ParameterName => "rank";
}
