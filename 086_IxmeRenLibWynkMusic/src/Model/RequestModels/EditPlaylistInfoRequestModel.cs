/*
 * Body holding a playlist's id, title, item ids, visibility and screen id, plus a flag marking it
 * as new.
 */
namespace IxmeRen.Lib.WynkMusic.Model.RequestModels;

public class EditPlaylistInfoRequestModel
{
    public bool IsNewPlaylist { get; set; }
    public List<string> Items { get; set; } = default!;
    public string Pid { get; set; } = default!;
    public string Screen_id { get; set; } = default!;
    public string Title { get; set; } = default!;
    public int Visibility { get; set; }
}
