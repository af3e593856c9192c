/*
 * Outer JSON envelope every parser request deserialises before taking the inner body.
 */
namespace IxmeRen.Lib.SoribadaUrl.Models.ResponseModels;

public class SoribadaResponse
{
    public SoribadaApiResponse SoribadaApiResponse { get; set; } = default!;
}
