/*
 * Content type and authorization header name used for requests.
 */
using System.Net;

namespace IxmeRen.Lib.BeatSource.Constants;

internal static class ApiHeaders
{
    internal const string BodyJsonType = "application/json";
    internal const string Authorization = "authorization";
}
