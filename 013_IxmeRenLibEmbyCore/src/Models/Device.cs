/*
 * Fixed device name, client name and version strings that identify this client.
 */
namespace IxmeRen.Lib.Emby.Core.Models;

public static class Device
{
    public static readonly string DeviceName = "IxmeRen";
    public static readonly string ClientName = "IxmeRen Application";
    public static readonly string Version = "10.8.9";
}
