/*
 * Declares the single profile lookup, which UserEndpoint implements.
 */
using System.Threading.Tasks;
using IxmeRen.Lib.Anghami.Models.Response;

namespace IxmeRen.Lib.Anghami.Endpoints.Abstractions;

public partial interface IUserEndpoint
{
    Task<ProfileResponse> GetUserEmail();
}
