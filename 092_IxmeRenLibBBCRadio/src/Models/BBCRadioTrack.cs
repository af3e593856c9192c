/*
 * One track, read from a snippet's data attributes.
 */
namespace IxmeRen.Lib.BBCRadio.Models;

public sealed class BBCRadioTrack
{
    public string ImagePath { get; set; } = null!;
    public string Artist { get; set; } = null!;
    public string Title { get; set; } = null!;
}
