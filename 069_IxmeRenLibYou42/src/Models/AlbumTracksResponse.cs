/*
 * Album-contents reply whose data is a list of track lists.
 */
namespace IxmeRen.Lib.You42.Models;
public class AlbumTracksResponse
{
    public List<List<You42Track>> Data { get; set; }
}
