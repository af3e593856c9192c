/*
 * Holds one RestClient in a static field, so disposing any instance disposes the client shared by
 * all instances.
 */
using System;
using RestSharp.Portable.HttpClient;

namespace IxmeRen.Data.Api
{
    public class IxmeRenClient : System.IDisposable
    {
        private static RestClient _client;

        #region IDisposable Support
        public void Dispose()
        {
            _client?.Dispose();
            GC.SuppressFinalize(this);
        }
        #endregion

    }
}
