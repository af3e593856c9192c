/*
 * Text fields of one track; the database parser leaves any field it does not find empty.
 */
namespace IxmeRen.Lib.SeratoDj.Models;

public class Track
{
    public string Title { get; set; } = null!;
    public string Artist { get; set; } = null!;
    public string Album { get; set; } = null!;
    public string Path { get; set; } = null!;
}
