namespace IxmeRen.Lib.JamendoAPI.Constants
{
    /// <summary>
    /// All URLs share the v3.0 base.
    /// </summary>
    public static partial class Endpoints
    {
        private static string JamendoBaseEndpoint = "https://api.jamendo.com/v3.0";
    }
}
