using IxmeRen.Lib.Anghami.Models;

namespace IxmeRen.Lib.Anghami.Endpoints.Abstractions;

/// <summary>
/// Album operations of the signed-in account, by service album id.
/// </summary>
public partial interface IAlbumEndpoint
{
}
