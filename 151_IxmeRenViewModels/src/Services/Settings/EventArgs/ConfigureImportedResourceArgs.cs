using IxmeRen.ViewModels.Services.Settings.Models.ImportedResourcesSettings;
using IxmeRen.ViewModels.Services.Settings.Models.ImportedResourcesSettings.Interfaces;

namespace IxmeRen.ViewModels.Services.Settings.EventArgs;

/// <summary>
/// What a settings command on an imported resource acts on: the resource, its category and its
/// source.
/// </summary>
public class ConfigureImportedResourceArgs<T> where T : ImportedResourceBase
{
    public ConfigureImportedResourceArgs(IImportedResourcesService<T> service, ImportedResourcesCategory<T> category, T resource)
    {
        Service = service;
        Category = category;
        Resource = resource;
    }

    public IImportedResourcesService<T> Service { get; }

    public ImportedResourcesCategory<T> Category { get; }

    public T Resource { get; }
}
