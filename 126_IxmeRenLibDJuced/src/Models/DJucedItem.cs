/*
 * Base for both playlists and track rows, giving them a shared Title.
 */
namespace IxmeRen.Lib.DJuced.Models
{
    public class DJucedItem
    {
        public string Title { get; set; }
    }
}
