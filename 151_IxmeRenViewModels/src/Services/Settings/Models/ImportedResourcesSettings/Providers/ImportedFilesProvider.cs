/*
 * Loads a source's imported files from their JSON file, through the base class's reading.
 */
namespace IxmeRen.ViewModels.Services.Settings.Models.ImportedResourcesSettings.Providers;

public class ImportedFilesProvider : ImportedResourcesProviderBase<ImportedFile>
{
}
