/*
 * Image record whose Src holds the picture's address.
 */
namespace IxmeRen.Lib.TuneFind.Models.ResponseModels;

public class Image
{
	public string? Src { get; set; }
}
