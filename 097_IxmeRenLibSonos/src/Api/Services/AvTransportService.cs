/*
 * Sends AV transport SOAP actions to the selected speaker. One action creates a saved queue and
 * the other appends a URI to it. Each call builds the control URL from the speaker URL, wraps its
 * arguments in a request body object and executes the action through UPnPClient. Only the create
 * reply is parsed; the add reply text is discarded.
 */
using IxmeRen.Lib.Sonos.Api.Base;
using IxmeRen.Lib.Sonos.Const;
using IxmeRen.Lib.Sonos.Helper;
using IxmeRen.Lib.Sonos.Models;
using IxmeRen.Lib.Sonos.Models.UPnP.Bodies.Request;
using IxmeRen.Lib.Sonos.Models.UPnP.Bodies.Response;
using IxmeRen.Lib.Sonos.XmlParsers;

namespace IxmeRen.Lib.Sonos.Api.Services;

internal class AvTransportService : EndpointBase
{
    public AvTransportService(SonosNetwork network) : base(network)
    {
    }

    public async Task<CreateSavedQueueResponse> CreateSavedQueue(string title)
    {
        var endpoint = UPnPEndpoints.GetAvTransportEndpoint(Network.SelectedSpeaker.Url);
        var saveQueueBody = new CreateSavedQueue(title);
        // UPnPClient returns the raw response body. SavedQueueParser pulls out the assigned object
        // id that PlaylistEndpoint uses as the playlist id.
        var response = await UPnPClient.ExecuteAction(
            endpoint,
            SoapActions.CreateSavedQueue,
            UPnPServices.AvTransport,
            saveQueueBody);

        return SavedQueueParser.ParseCreateSavedQueueResponse(response);
    }

    public Task AddUriToSavedQueue(
        string trackUri,
        string queueId,
        int updateId,
        int index)
    {
        var endpoint = UPnPEndpoints.GetAvTransportEndpoint(Network.SelectedSpeaker.Url);
        var addUriToSaveQueueBody = new AddUriToSavedQueue(
            queueId,
            TrackIdConverter.ToAvTransportId(trackUri),
            updateId,
            index);

        return UPnPClient.ExecuteAction(
            endpoint,
            SoapActions.AddUriToSavedQueue,
            UPnPServices.AvTransport,
            addUriToSaveQueueBody);
    }
}
