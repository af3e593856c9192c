/*
 * Deserialized artist record that carries only a nullable name.
 */
namespace IxmeRen.Lib.TuneFind.Models.ResponseModels;

public class  Artist
{
	public string? Name { get; set; }
}
