/*
 * Wrapper for a song's artist list; the parser reads the last entry's name.
 */
namespace IxmeRen.Lib.SoribadaUrl.Models.ResponseModels;

public class Artists
{
    public List<Artist>? Artist { get; set; }
}
