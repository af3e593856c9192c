/*
 * Album holding the artist and the track list parsed from a page.
 */
using IxmeRen.Lib.DiscogsUrl.Models.Base;

namespace IxmeRen.Lib.DiscogsUrl.Models
{
	public class DiscogsAlbum : DiscogsItem
	{
		public string Artist { get; set; }
		public List<DiscogsTrack> Tracks { get; set; }
	}
}
