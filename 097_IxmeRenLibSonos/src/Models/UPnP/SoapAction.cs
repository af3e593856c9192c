namespace IxmeRen.Lib.Sonos.Models.UPnP
{
    /// <summary>
    /// HeaderValue includes the quotes. For example, action Browse in
    /// urn:schemas-upnp-org:service:ContentDirectory:1 gives
    /// "urn:schemas-upnp-org:service:ContentDirectory:1#Browse" with the quotes.
    /// </summary>
    public class SoapAction
    {
        // HTTP Header field name (UPnP 1.0, Section 2.6)
        public static readonly string HeaderName = "SOAPAction";

        // HTTP Header field value (UPnP 1.0, Section 2.6)
        public string HeaderValue => $"\"{ActionNamespace}#{Action}\"";

        // Name of the action
        public string Action { get; }

        // Namespace for the action
        public string ActionNamespace { get; }

        public SoapAction(string action, string actionNamespace)
        {
            Action = action;
            ActionNamespace = actionNamespace;
        }
    }
}
