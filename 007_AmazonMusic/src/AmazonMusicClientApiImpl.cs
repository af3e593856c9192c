/*
 * Empty implementation of AmazonMusicClientApi whose constructor does no setup.
 */
using RestSharp;
using RestSharp.Portable;
using RestSharp.Portable.Authenticators;
using Newtonsoft.Json;
using System.Net.Http;
using RestSharp.Portable.HttpClient;

namespace AmazonMusic
{
    internal class AmazonMusicClientApiImpl : AmazonMusicClientApi
    {
        public AmazonMusicClientApiImpl()
        {

        }
    }
}
