/*
 * Track with raw duration text and the artist copied from its album.
 */
using IxmeRen.Lib.DiscogsUrl.Models.Base;

namespace IxmeRen.Lib.DiscogsUrl.Models
{
	public class DiscogsTrack : DiscogsItem
	{
		public string Duration { get; set; }
		public string Artist { get; set; }
	}
}
