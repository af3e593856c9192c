/*
 * One song title, paired with the artist taken from the page headline.
 */
namespace IxmeRen.Lib.SetlistFmUrl.Models;

public class Track : EntityBase
{
    public string? Artist { get; set; }
}
