using IxmeRen.Lib.Anghami.Models;

namespace IxmeRen.Lib.Anghami.Endpoints.Abstractions;

/// <summary>
/// Artist search, followed artists, and following by artist id.
/// </summary>
public partial interface IArtistEndpoint
{
}
