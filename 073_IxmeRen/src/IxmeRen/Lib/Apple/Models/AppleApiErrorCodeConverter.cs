using IxmeRen.Lib.Apple.Enum;
using Newtonsoft.Json;

namespace IxmeRen.Lib.Apple.Models
{
    /// <summary>
    /// Reads the error code, which the service sends as a string of digits ("40400"); a code that
    /// is no member of the enum reads as Unknown.
    /// </summary>
    internal class AppleApiErrorCodeConverter : JsonConverter<AppleApiErrorCode>
    {
        public override void WriteJson(JsonWriter writer, AppleApiErrorCode value, JsonSerializer serializer)
            => writer.WriteValue(((int)value).ToString());

        public override AppleApiErrorCode ReadJson(JsonReader reader, Type objectType, AppleApiErrorCode existingValue,
            bool hasExistingValue, JsonSerializer serializer)
        {
            return int.TryParse(reader.Value?.ToString(), out var code) && System.Enum.IsDefined(typeof(AppleApiErrorCode), code)
                ? (AppleApiErrorCode)code
                : AppleApiErrorCode.Unknown;
        }
    }
}
