/*
 * Follow response whose flag is returned as the result of FollowArtistAsync.
 */
namespace IxmeRen.Lib.WynkMusic.Model.ResponseModels;

public class SuccessFollowArtistResponseModel
{
    public bool Success { get; set; }
}
