/*
 * Season record that holds only its string id.
 */
namespace IxmeRen.Lib.TuneFind.Models.ResponseModels;

public class Season
{
	public string? Id { get; set; }
}
