/*
 * Base for the response types, flagging failure through IsError and Error. Both are JsonIgnore'd,
 * so a freshly deserialized response starts as a success.
 */
using Newtonsoft.Json;

namespace IxmeRen.Lib.Audiomack
{
    public class AudiomackResponseBase
    {
        public AudiomackResponseBase()
        {
            IsError = false;
            Error = null;
        }

        [JsonIgnore]
        public bool IsError { get; set; }

        [JsonIgnore]
        public AudiomackError? Error { get; set; }

        /// <summary>
        /// A null source leaves the current state unchanged.
        /// </summary>
        public void SetError(AudiomackError? source)
        {
            if (source != null)
            {
                IsError = true;
                Error = source;
            }
        }
    }
}
