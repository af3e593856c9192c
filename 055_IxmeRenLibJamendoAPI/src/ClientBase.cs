/*
 * Holds credential and redirect constants shared by every class that derives from it.
 */
namespace IxmeRen.Lib.JamendoAPI
{
    public class ClientBase
    {
        protected const string ClientId = "YOUR_CLIENT_ID";
        protected const string ClientSecret = "YOUR_CLIENT_SECRET";
        protected const string RedirectUrl = "SampleClientApp";
    }
}
