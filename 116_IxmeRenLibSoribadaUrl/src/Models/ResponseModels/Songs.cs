/*
 * Song list plus a Related entry whose name titles genre results.
 */
namespace IxmeRen.Lib.SoribadaUrl.Models.ResponseModels;

public class Songs
{
    public List<Song>? Song { get; set; }

    public Related? Related { get; set; }
}
