/*
 * Show name and image, read from a show lookup.
 */
namespace IxmeRen.Lib.TuneFind.Models.ResponseModels;

public class Show
{
	public string? Name { get; set; }
	public Image? Image { get; set; }
}
