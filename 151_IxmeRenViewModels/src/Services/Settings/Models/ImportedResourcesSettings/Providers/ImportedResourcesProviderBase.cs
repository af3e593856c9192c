using System.Collections.Generic;
using System.Threading.Tasks;
using IxmeRen.Abstractions;
using IxmeRen.Abstractions.FileUtils.Enum;
using IxmeRen.Abstractions.FileUtils.FileCreators;
using IxmeRen.ViewModels.Services.Settings.Models.ImportedResourcesSettings.Containers;

namespace IxmeRen.ViewModels.Services.Settings.Models.ImportedResourcesSettings.Providers;

/// <summary>
/// Reads the resources imported into a source from their JSON file (made empty when missing), keeps
/// them in the container, and saves them back.
/// </summary>
public abstract class ImportedResourcesProviderBase<T> where T : ImportedResourceBase
{
    public Task<List<T>> GetResourcesAsync(string filePath)
    {
        return Task.Run(() =>
        {
            var result = new JsonFileCreator<List<T>>().ReadOrCreateFileWithInitialValue(filePath, new List<T>());
            var resources = result.Status == FileStatus.Success && result.Data != null ? result.Data : new List<T>();
            ImportedResourcesContainer<T>.Set(filePath, resources);
            return resources;
        });
    }

    public Task SaveResourcesAsync(string filePath, List<T> resources)
    {
        ImportedResourcesContainer<T>.Set(filePath, resources);
        return Task.Run(() => DataReadWriter.Save(filePath, resources));
    }
}
