using System.Text.Json;

namespace IxmeRen.Lib.JamendoAPI.Helpers
{
    internal static partial class JsonConverter
    {
    }
}
