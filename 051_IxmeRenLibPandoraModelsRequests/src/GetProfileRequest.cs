/*
 * Body-less request: only the endpoint path goes to the base class.
 */
namespace IxmeRen.Lib.Pandora.Models.Requests;

internal class GetProfileRequest : Base.Request
{
    public GetProfileRequest() : base("/api/v1/listener/getProfile")
    {
    }
}
