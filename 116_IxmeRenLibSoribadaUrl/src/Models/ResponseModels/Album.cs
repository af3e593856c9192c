/*
 * Album section of a response, holding its track list and pictures.
 */
namespace IxmeRen.Lib.SoribadaUrl.Models.ResponseModels;

public class Album : ModelBase
{
    public Songs? Songs { get; set; }
    public Pictures? Pictures { get; set; }
}
