using Newtonsoft.Json.Linq;

namespace IxmeRen.Lib.Audiomack
{
    /// <summary>
    /// The text of an answer and whether it was an error; Json parses it on first use.
    /// </summary>
    public class RawApiResponse
    {
        private JObject? _json;

        public RawApiResponse(bool isError, string raw)
        {
            IsError = isError;
            Raw = raw;
        }

        public bool IsError { get; }
        public string Raw { get; }

        public JObject Json => _json ??= JObject.Parse(Raw);

        /// <summary>
        /// An empty T carrying the error of the answer's body ("errorcode", "message"), or an unknown
        /// error when the body says nothing readable.
        /// </summary>
        public T GetError<T>() where T : AudiomackResponseBase, new()
        {
            AudiomackError? error = null;
            try
            {
                error = Json.ToObject<AudiomackError>();
            }
            catch
            {
                // not JSON: unknown error below
            }

            if (error is null || (error.Code == 0 && string.IsNullOrEmpty(error.Message)))
                return AudiomackError.UnknownError<T>();

            var response = new T();
            response.SetError(error);
            return response;
        }
    }
}
