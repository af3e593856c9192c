/*
 * Album reference on a song, carrying only the inherited Name.
 */
namespace IxmeRen.Lib.SoribadaUrl.Models.ResponseModels;

public class TrackAlbum : ModelBase
{
}
