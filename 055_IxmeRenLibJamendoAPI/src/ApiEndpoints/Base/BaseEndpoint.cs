/*
 * Holds a User given at construction for derived endpoint classes to read.
 */
using IxmeRen.Lib.ExternalApiClient.Models;

namespace IxmeRen.Lib.JamendoAPI.ApiEndpoints.Base  
{
    public class BaseEndpoint
    {
        protected readonly User _user;

        public BaseEndpoint(User user)
        {
            _user = user;
        }
    }
}
