/*
 * Title and image URL shared by parsed albums and tracks.
 */
namespace IxmeRen.Lib.DiscogsUrl.Models.Base
{
	public class DiscogsItem
	{
		public string Title { get; set; }
		public string Image { get; set; }
	}
}
