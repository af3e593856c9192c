/*
 * Request app info whose one serialized field holds a fixed installability status.
 */
using Newtonsoft.Json;

namespace IxmeRen.Lib.YouTube.Core.Models.RequestModels.Shared.Context.Base;

public class AppInfoBase
{
    [JsonProperty("pwaInstallabilityStatus")] 
    public string PwaInstallabilityStatus { get; } = "PWA_INSTALLABILITY_STATUS_UNKNOWN";
}
