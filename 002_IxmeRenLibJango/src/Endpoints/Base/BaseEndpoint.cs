/*
 * Shared base for endpoints: it keeps the credentials passed in and gives each endpoint instance
 * its own new RestClient.
 */
using IxmeRen.Lib.Jango.Models;
using RestSharp;

namespace IxmeRen.Lib.Jango.Endpoints.Base;

public class BaseEndpoint
{
    public BaseEndpoint(JangoCreds creds)
    {
        Creds = creds;
    }

    protected RestClient Client { get; set; } = new();

    public JangoCreds Creds { get; }
}
