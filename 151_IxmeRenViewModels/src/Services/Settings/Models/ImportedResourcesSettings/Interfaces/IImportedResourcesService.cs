using System.Collections.Generic;
using System.Threading.Tasks;
using IxmeRen.ViewModels.Models.ServicesModels;

namespace IxmeRen.ViewModels.Services.Settings.Models.ImportedResourcesSettings.Interfaces;

/// <summary>
/// A source and the resources imported into it, by category.
/// </summary>
public interface IImportedResourcesService<T> where T : ImportedResourceBase
{
    ServiceInfo Service { get; }

    IEnumerable<ImportedResourcesCategory<T>> ImportedResourceCategories { get; }

    /// <summary>
    /// Writes each category's resources to its file and reads the source's items again (after a resource was
    /// renamed, removed or given another encoding).
    /// </summary>
    Task SaveAndReloadAsync();
}
