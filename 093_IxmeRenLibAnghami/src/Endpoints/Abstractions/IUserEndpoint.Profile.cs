/*
 * Declares the asynchronous call that fetches the user's profile.
 */
using IxmeRen.Lib.Anghami.Models.Response;

namespace IxmeRen.Lib.Anghami.Endpoints.Abstractions;

public partial interface IUserEndpoint
{
    Task<ProfileResponse> GetProfile();
}
