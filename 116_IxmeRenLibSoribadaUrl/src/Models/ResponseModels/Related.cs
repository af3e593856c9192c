/*
 * Entry whose Name the parser uses as a genre listing's title.
 */
namespace IxmeRen.Lib.SoribadaUrl.Models.ResponseModels;

public class Related : ModelBase
{
}
