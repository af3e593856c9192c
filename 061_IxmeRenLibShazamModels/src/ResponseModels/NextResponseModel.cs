/*
 * Holds the URL read from the next field of TracksIdResponseModel.
 */
namespace IxmeRen.Lib.Shazam.Models.ResponseModels;

public class NextResponseModel
{
    public string Url { get; set; }
}
