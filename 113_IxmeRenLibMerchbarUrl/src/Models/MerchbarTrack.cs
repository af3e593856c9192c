/*
 * One track of a scraped album; Artist repeats the album's artist.
 */
namespace IxmeRen.Lib.MerchbarUrl.Models;

public class MerchbarTrack
{
    public string Title { get; set; }
    public string Artist { get; set; }
}
