/*
 * Wrapper around an album's picture list; the parser takes the fifth entry.
 */
namespace IxmeRen.Lib.SoribadaUrl.Models.ResponseModels;

public class Pictures
{
    public List<Picture>? Picture { get; set; }
}
