/*
 * Result returned by every parser method: a name, optional cover image and track list.
 */
using IxmeRen.Lib.SoribadaUrl.Models.ResponseModels;

namespace IxmeRen.Lib.SoribadaUrl.Models;

public class Playlist : ModelBase
{
    public string? ImageUrl { get; set; }

    public List<Song>? Tracks { get; set; }
}
