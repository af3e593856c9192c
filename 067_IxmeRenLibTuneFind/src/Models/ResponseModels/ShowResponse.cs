/*
 * Show lookup reply: the show details plus a seasons array, which the parser only counts.
 */
namespace IxmeRen.Lib.TuneFind.Models.ResponseModels;

public class ShowResponse
{
	public Show Show { get; set; }
	public Season[]? Seasons { get; set; }
}
