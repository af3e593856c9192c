/*
 * Describes an API error by its errorcode and message, and builds error-flagged responses of any
 * AudiomackResponseBase type.
 */
using Newtonsoft.Json;

namespace IxmeRen.Lib.Audiomack
{
    public class AudiomackError
    {
        public AudiomackError()
        {
        }

        public AudiomackError(int code, string message)
        {
            Code = code;
            Message = message;
        }

        [JsonProperty("errorcode")]
        public int Code { get; set; }

        [JsonProperty("message")]
        public string? Message { get; set; }

        /// <summary>
        /// Used when a failed request has no body; code 0 marks this unknown case.
        /// </summary>
        public static T UnknownError<T>() where T : AudiomackResponseBase, new()
        {
            var response = new T();
            response.SetError(new AudiomackError(0, "Unknown error"));
            return response;
        }
    }
}
