namespace IxmeRen.AppEnvironment.Helper;

/// <summary>
/// The update server that VersionLoader, VersionsChangesLoader and the update's download ask: its address is the
/// environment variable AddressVariable, else DefaultAddress. Its files are under "files/".
/// </summary>
public static class UpdateServerAddress
{
    public const string DefaultAddress = "https://updates.example/";
    public const string AddressVariable = "IXMEREN_UPDATE_SERVER";

    public static string Address =>
        Environment.GetEnvironmentVariable(AddressVariable) is { Length: > 0 } address ? address : DefaultAddress;

    /// <summary>
    /// The address of one of the server's files, such as "version.txt".
    /// </summary>
    public static string FileUrl(string fileName) => new Uri(new Uri(Address), "files/" + fileName).ToString();
}
