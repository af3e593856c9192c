/*
 * Groups platform, OS name, OS version and device model into one constructor argument;
 * AmplitudeEventBody copies each value into its own JSON field, so this type never appears in the
 * JSON itself.
 */
namespace IxmeRen.Shared.Analytics.AmplitudeAnalytics.Models
{
    public class AmplitudeDeviceInfo
    {
        public AmplitudeDeviceInfo(string platform, string osName, string osVersion, string deviceModel)
        {
            Platform = platform;
            OsName = osName;
            OsVersion = osVersion;
            DeviceModel = deviceModel;
        }
        
        public string Platform { get; }
        
        public string OsName { get; }
        
        public string OsVersion { get; }
        
        public string DeviceModel { get; }
    }
}
