/*
 * Sign-in request body with device, host and user credentials; serialized with no naming policy,
 * the lowercase property names become the JSON keys as written.
 */
using System.Text.Json.Serialization;

namespace iHeartRadio.Parser.Model.Request
{
    public class AutificationRequestDTO
    {
        public string deviceId { get; set; }
        public string deviceName { get; set; }
        public string host { get; set; }
        public string userName { get; set; }
        public string password { get; set; }
    }
}
