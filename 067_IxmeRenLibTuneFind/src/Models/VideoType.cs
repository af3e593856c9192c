namespace IxmeRen.Lib.TuneFind.Models;

/// <summary>
/// The kind of title a search hit or page link points at; each kind has its own frontend endpoint.
/// </summary>
public enum VideoType
{
    Movie,
    Show,
    Game
}
