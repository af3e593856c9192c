/*
 * Holds the process-wide server address and builds fresh player and browse URIs from it on every
 * access.
 */
using IxmeRen.Shared.SharedAbstractions.Extensions;

namespace IxmeRen.Lib.UniversalMediaServer;

public class UmsNavigationManager
{
    private const string BasePort = "9002";
    private const string LocalHost = "localhost";

    public static string Ip { get; set; } = null!;
    public static Uri PlayerUri => new($"http://{Ip}/v1/api/player/");
    public static Uri BrowseUri => PlayerUri.Append("browse");

    public static void InitializeIp(string ip)
    {
        // A null or empty ip falls back to "localhost:9002"; any other value is used as given.
        Ip = !string.IsNullOrEmpty(ip)
            ? ip
            : LocalHost + ":" + BasePort;
    }
}
