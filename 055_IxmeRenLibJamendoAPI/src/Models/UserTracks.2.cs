using System.Text.Json.Serialization;

namespace IxmeRen.Lib.JamendoAPI.Models
{
    /// <summary>
    /// One element of the "results" array in the user tracks response.
    /// </summary>
    public partial class UserTracks
    {
    }
}
