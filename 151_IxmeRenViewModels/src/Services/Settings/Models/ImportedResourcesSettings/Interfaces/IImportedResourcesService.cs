using System.Collections.Generic;
using IxmeRen.ViewModels.Models.ServicesModels;

namespace IxmeRen.ViewModels.Services.Settings.Models.ImportedResourcesSettings.Interfaces;

/// <summary>
/// A source and the resources imported into it, by category.
/// </summary>
public interface IImportedResourcesService<T> where T : ImportedResourceBase
{
    ServiceInfo Service { get; }

    IEnumerable<ImportedResourcesCategory<T>> ImportedResourceCategories { get; }
}
