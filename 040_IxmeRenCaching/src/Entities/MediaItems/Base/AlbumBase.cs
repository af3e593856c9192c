/*
 * Album fields shared by default and Plex albums; the artist and release date are plain strings.
 */
using System.ComponentModel.DataAnnotations.Schema;
using IxmeRen.Caching.Entities.Abstract;

namespace IxmeRen.Caching.Entities.MediaItems.Base;

public abstract class AlbumBase : MediaItemBase
{
    public string Artist { get; set; }
    public string ReleaseDate { get; set; }
}
