/*
 * Base type holding the title, artist and image shared by albums and tracks.
 */
namespace IxmeRen.Lib.Juno.Models.Base;

public class JunoItem
{
    public string Title { get; init; }
    public string? Artist { get; set; }
    public string? Image { get; set; }
}
