/*
 * CSS selector strings for album list elements, song-play spans and `_na` spans in page markup.
 */
namespace IxmeRen.Lib.Gaana.Constants.Selectors;

public class AlbumSelectors
{
    public const string Albums = "div.content > div.lastend-container > ul";

    public const string AlbumTracks = "span[data-type=\"playSong\"]";

    public const string AlbumAjax = "span._na";    
}
