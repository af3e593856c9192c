/*
 * Downloads version_changes.json from the update server and flattens it into plain text: each
 * entry's version line, then its change lines, then a blank line.
 */
using IxmeRen.Abstractions.RestSharp;
using IxmeRen.AppEnvironment.Helper;
using RestSharp;
using System.Text;

namespace IxmeRen.AppEnvironment.VersionChanges;

public class VersionChange
{
    public string Version { get; set; }
    public List<string> Changes { get; set; }
}

public static class VersionsChangesLoader
{
    private static string VersionChangesFileUrl => UpdateServerAddress.FileUrl("version_changes.json");
    public static async Task<string> GetLastVersionChanges()
    {
        var infos = await RestSharpRequest.ApiActionAsync<List<VersionChange>>( 
            RestSharpRequest.RequestPrepare(VersionChangesFileUrl), IxmeRenServerClient.Client);

        var builder = new StringBuilder();
        foreach (var info in infos)
        {
            builder.AppendLine(info.Version);
            foreach (var change in info.Changes)
            {
                builder.AppendLine(change);
            }
            // The blank line separates entries, so when there is at least one entry the returned
            // text also ends with an empty line.
            builder.AppendLine();
        }
        return builder.ToString();
    }
}
