/*
 * Request body with a playlist name and the numeric ids of the tracks to include.
 */
namespace iHeartRadio.Parser.Model.Responce.Album
{
    public class CreatePlaylistRequestDTO
    {
        public string name { get; set; }
        public int[] tracks { get; set; }
    }
}
