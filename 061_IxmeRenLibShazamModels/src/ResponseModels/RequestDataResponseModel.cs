/*
 * Pairs an inid with a token, and neither property carries JSON attributes.
 */
namespace IxmeRen.Lib.Shazam.Models.ResponseModels;

public class RequestDataResponseModel
{
    public string Inid { get; set; }
    public string Token { get; set; }
}
