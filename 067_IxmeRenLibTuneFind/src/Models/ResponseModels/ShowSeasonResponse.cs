/*
 * One season's reply, listing its episodes (the list may be null).
 */
namespace IxmeRen.Lib.TuneFind.Models.ResponseModels;

public class ShowSeasonResponse
{
	public List<Episode>? Episodes { get; set; }
}
