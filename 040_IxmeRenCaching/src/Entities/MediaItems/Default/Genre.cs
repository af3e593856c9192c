/*
 * Genre stored as a media item, with an optional numeric Score.
 */
using System.ComponentModel.DataAnnotations.Schema;
using IxmeRen.Caching.Entities.Abstract;

namespace IxmeRen.Caching.Entities.MediaItems.Default;

[Table("Genres")]
public class Genre : MediaItemBase
{
    public int? Score { get; set; }
}
