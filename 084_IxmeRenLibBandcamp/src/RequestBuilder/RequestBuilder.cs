/*
 * Builds the follow or collect POST. Its target is the page's host joined with the body name, as
 * in "host/collect_item_cb". The form body carries the kind's parameter pair, fan_id and a
 * "<kind>_id" key, and the identity cookie is added for bandcamp.com.
 */
using IxmeRen.Abstractions.RestSharp.Extensions;
using RestSharp;
using System;
using System.Collections.Generic;
using IxmeRen.Abstractions.RestSharp;

namespace IxmeRen.Lib.Bandcamp.RequestBuilder;

public static class RequestBuilder
{
    /// <summary>
    /// The id key uses the enum name as written, so Artist gives "Artist_id". The origin header is
    /// set to the full page url that was passed in.
    /// </summary>
    public static RestRequest BuildSendRequest(string url, string id, string identity, int fanId, long time, string body, TypeOfSendingElement typeOfSendingElement)
    {
        var parameter = GetParameter(typeOfSendingElement);
        var urlParameters = new Dictionary<string, string>()
        {
            { parameter.Item1, parameter.Item2},
            { "fan_id", $"{fanId}" },
            { $"{typeOfSendingElement}_id", id },
        };
        var cookies = new Dictionary<string, string>()
        {
            { "identity", identity }
        };

        return RestSharpRequest.RequestPrepare(new Uri(url).Host+"/"+body, Method.Post)
                               .WithUrlencodedBody(urlParameters)
                               .WithCookies(cookies, "bandcamp.com")
                               .AddHeader("origin", url);
    }

    /// <summary>
    /// Artist maps to action=follow, while albums and tracks give item_type. An undefined enum
    /// value matches no arm and throws SwitchExpressionException.
    /// </summary>
    private static (string, string) GetParameter(TypeOfSendingElement type)
    {
        return type switch
        {
            TypeOfSendingElement.Artist => ("action", "follow"),
            TypeOfSendingElement.Album => ("item_type", "album"),
            TypeOfSendingElement.Track => ("item_type", "track")
        };
    }
}
