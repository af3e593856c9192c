/*
 * Shared id, title and thumbnail fields for albums and tracks.
 */
namespace IxmeRen.Lib.You42.Models.Base;
public class You42MusicItemResponseBase
{
    public int Id { get; set; }
    public string Title { get; set; }
    public string Thumbnail { get; set; }
}
