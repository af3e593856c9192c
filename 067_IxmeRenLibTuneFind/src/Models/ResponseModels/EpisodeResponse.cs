/*
 * Response wrapper whose Episode property holds the fetched episode.
 */
namespace IxmeRen.Lib.TuneFind.Models.ResponseModels;

public class EpisodeResponse
{
	public Episode Episode { get; set; }
}
