/*
 * SOAP action names used in UPnP requests. The add action's value spells URI in capitals.
 */
namespace IxmeRen.Lib.Sonos.Const;

public static class SoapActions
{
    public const string CreateSavedQueue = "CreateSavedQueue";
    public const string AddUriToSavedQueue = "AddURIToSavedQueue";
    public const string BrowseContentDirectory = "Browse";
}
