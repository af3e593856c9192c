/*
 * Loads a source's imported web addresses from their JSON file, through the base class's reading.
 */
namespace IxmeRen.ViewModels.Services.Settings.Models.ImportedResourcesSettings.Providers;

public class ImportedWebUrlsProvider : ImportedResourcesProviderBase<ImportedWebUrl>
{
}
