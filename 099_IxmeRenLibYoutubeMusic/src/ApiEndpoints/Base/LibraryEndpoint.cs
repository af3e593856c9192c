/*
 * Lets endpoints retry a request once after creating a missing channel. ExecuteWithRequiredChannel
 * raises NoChannelsException when the response body mentions channelCreationToken, and
 * NeedCreateChannelPolicy catches that exception, creates a channel and waits before retrying.
 */
using RestSharp;
using IxmeRen.Lib.YouTube.Core.Models.Shared;
using Polly;
using Polly.Retry;
using IxmeRen.Lib.YoutubeMusic.Abstractions;
using IxmeRen.Lib.YoutubeMusic.Exceptions;
using Request = IxmeRen.Lib.YouTube.Core.Request;

namespace IxmeRen.Lib.YoutubeMusic.ApiEndpoints.Base;

//This is a class type that stores common methods and variables that are used by more then one endpoint of the library.
public class LibraryEndpoint : EndpointBase
{
    /// <summary>
    /// Stays null when the parameterless constructor is used.
    /// </summary>
    protected readonly AsyncRetryPolicy NeedCreateChannelPolicy;

    public LibraryEndpoint()
    {
    }
    
    protected LibraryEndpoint(UserData? userInfo, IUserEndPoint userEndPoint, Request request, Action<object> invokeOnFault) : base(userInfo, request, invokeOnFault)
    {
        // RetryAsync(1, ...) permits a single retry; if the second attempt also throws
        // NoChannelsException, the exception reaches the caller.
        NeedCreateChannelPolicy = Policy.Handle<NoChannelsException>().RetryAsync(1, OnRetry);

        async Task OnRetry(Exception _, int __)
        {
            await userEndPoint.CreateYoutubeChannel();
            // The retry starts only after this ten-second wait that follows channel creation.
            await Task.Delay(TimeSpan.FromSeconds(10));
        }
    }

    protected async Task<RestResponse> ExecuteWithRequiredChannel(Func<Task<RestResponse>> requestTask)
    {
        var response = await requestTask.Invoke();
        // A plain substring match on the body, whatever the status code; a null body is returned
        // unchanged.
        if (response.Content != null && response.Content.Contains("channelCreationToken"))
        {
            throw new NoChannelsException();
        }
        return response;
    }
}
