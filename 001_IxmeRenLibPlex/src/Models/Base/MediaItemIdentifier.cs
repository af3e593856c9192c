namespace IxmeRen.Lib.Plex.Models.Base
{
    /// <summary>
    /// Names an item across servers: its key alone repeats from one server to another.
    /// </summary>
    public record MediaItemIdentifier(string? Key, string? ClientIdentifier);
}
