using System;
using System.Collections.Generic;
using System.Linq;

namespace IxmeRen.Lib.Audiomack
{
    /// <summary>
    /// The parameters of a signed request: the OAuth ones, the caller's own, and all of them (escaped,
    /// with the signature) as the query that is sent.
    /// </summary>
    public class OAuthQueryParameters
    {
        public OAuthQueryParameters(Dictionary<string, string> oauthParameters, Dictionary<string, string> userParameters,
            Dictionary<string, string> allParameters)
        {
            OAuthParameters = oauthParameters;
            UserParameters = userParameters;
            AllParameters = allParameters;
        }

        public Dictionary<string, string> OAuthParameters { get; }
        public Dictionary<string, string> UserParameters { get; }
        public Dictionary<string, string> AllParameters { get; }

        /// <summary>
        /// All parameters as "key=value&amp;...": their keys and values are escaped already.
        /// </summary>
        public string FullQuery => string.Join("&", AllParameters.Select(x => x.Key + "=" + x.Value));

        /// <summary>
        /// The caller's parameters, escaped, as a form body.
        /// </summary>
        public string UserParams => string.Join("&",
            UserParameters.Select(x => Uri.EscapeDataString(x.Key) + "=" + Uri.EscapeDataString(x.Value ?? string.Empty)));
    }
}
