using IxmeRen.Lib.Plex.Models.Base;

namespace IxmeRen.Lib.Plex.Helper;

public static class ClientIdentifierExtensions
{
    /// <summary>
    /// Stamps the server's client identifier on items read from it; the responses don't carry it.
    /// </summary>
    public static void SetClientIdentifier<T>(this IEnumerable<T>? items, string? clientIdentifier)
        where T : ItemModelBase
    {
        if (items == null)
            return;

        foreach (var item in items)
            item.ClientIdentifier = clientIdentifier;
    }
}
