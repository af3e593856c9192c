/*
 * Body for creating a playlist: its id, title, song ids, and the public flag.
 */
namespace IxmeRen.Lib.WynkMusic.Model.RequestModels;

public class AddSongsRequestModel
{
    public IEnumerable<string> SongsId { get; set; } = default!;
    public string Pid { get; set; } = default!;
    public string Title { get; set; } = default!;
    public bool IsPublic { get; set; }
}
