using System.Collections.Generic;
using System.Threading.Tasks;
using IxmeRen.Abstractions.FileUtils.Enum;
using IxmeRen.Abstractions.FileUtils.FileCreators;
using IxmeRen.ViewModels.Services.Settings.Models.ImportedResourcesSettings.Containers;

namespace IxmeRen.ViewModels.Services.Settings.Models.ImportedResourcesSettings.Providers;

/// <summary>
/// Reads the resources imported into a source from their JSON file (made empty when missing), and keeps
/// them in the container.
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
}
