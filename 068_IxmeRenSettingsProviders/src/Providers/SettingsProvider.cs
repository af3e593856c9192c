/*
 * Loads settings models from JSON files embedded in this assembly. Each public getter hands a file
 * name to GetResource, which finds the matching manifest resource, reads it as text and
 * deserializes it into the requested type. Nothing is cached, so every call reads the resource
 * again.
 */
using System.IO;
using System.Linq;
using System.Reflection;
using IxmeRen.Shared.Json;
using IxmeRen.SettingsProviders.Models;

namespace IxmeRen.SettingsProviders.Providers;

public static class SettingsProvider {

    private const string MailSettingsFileName = "mailsettings.json";

    private const string TransferAnalysisSettingsFileName = "transferAnalysisSettings.json";

    public static MailSettings GetMailSettings() => GetResource<MailSettings>(MailSettingsFileName);

    public static TransferAnalysisSettings GetTransferAnalysisSettings() => GetResource<TransferAnalysisSettings>(TransferAnalysisSettingsFileName);

    private static T GetResource<T>(string resource) {
        // The executing assembly is the one holding this code, so the JSON files must be embedded
        // in this project.
        var assembly = Assembly.GetExecutingAssembly();

        // Single throws if no resource name, or more than one, ends with the given file name.
        var resourceName = assembly
                        .GetManifestResourceNames()
                        .Single(x => x.EndsWith(resource));

        using var stream = assembly.GetManifestResourceStream(resourceName);
        using var reader = new StreamReader(stream);

        return JsonSerializer.Deserialize<T>(reader.ReadToEnd());
    }

}
