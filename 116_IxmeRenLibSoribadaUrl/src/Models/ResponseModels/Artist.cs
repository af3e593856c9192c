/*
 * Artist entry whose only data is the Name inherited from ModelBase.
 */
namespace IxmeRen.Lib.SoribadaUrl.Models.ResponseModels;

public class Artist : ModelBase
{
}
