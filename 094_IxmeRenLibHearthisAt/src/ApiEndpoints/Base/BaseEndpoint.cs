/*
 * Shares the signed-in user, cookie header string and a 20-item page size with endpoint
 * subclasses.
 */
using IxmeRen.Lib.HearthisAt.Models;

namespace IxmeRen.Lib.HearthisAt.ApiEndpoints.Base;

public class BaseEndpoint
{
    protected readonly User _user;
    protected readonly string _cookies;

    protected const int ItemsCountOnOnePage = 20;

    public BaseEndpoint(User user, string cookies)
    {
        _user = user;
        _cookies = cookies;
    }
}
