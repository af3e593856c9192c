/*
 * Runs one UPnP SOAP action: the action name and namespace, the endpoint and the body's arguments
 * go to RequestFactory, and the request is executed.
 */
using IxmeRen.Abstractions.RestSharp;
using IxmeRen.Lib.Sonos.Models.UPnP;
using IxmeRen.Lib.Sonos.Models.UPnP.Interfaces;

namespace IxmeRen.Lib.Sonos.Helper;

public static class UPnPClient
{
    public static async Task<string> ExecuteAction(
        string endpoint,
        string soapAction,
        string soapActionNamespace,
        IUPnPBody body)
    {
        var action = new SoapAction(
            soapAction,
            soapActionNamespace);

        var request = RequestFactory
            .CreateFor(endpoint, action, body.GetArguments());

        var response = await RestSharpRequest.ApiActionRaw(request);

        // Returns the raw body without checking status; callers parse it or ignore it.
        return response.Content;
    }
}
