/*
 * Artist fields shared by default and Plex artists; FansCount may be null.
 */
using System.ComponentModel.DataAnnotations.Schema;
using IxmeRen.Caching.Entities.Abstract;

namespace IxmeRen.Caching.Entities.MediaItems.Base;

public class ArtistBase : MediaItemBase
{
    public int? FansCount { get; set; }
    public string Genres { get; set; }
}
