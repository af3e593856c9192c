using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using IxmeRen.ViewModels.Enum;
using IxmeRen.ViewModels.Models.MusicItems;
using IxmeRen.ViewModels.Models.MusicItems.Base;
using IxmeRen.ViewModels.Services.Settings.Models.ImportedResourcesSettings;
using IxmeRen.ViewModels.ViewModels.TabViewModels;

namespace IxmeRen.ViewModels.ViewModels.SectionViewModels;

/// <summary>
/// A web site that the program keeps no list of imported pages for (App loads none): the pages imported
/// here show in its playlists tab until the program closes.
/// </summary>
public class UnsavedWebUrlSectionViewModel : WebUrlSectionViewModel
{
    private readonly Dictionary<string, ImportedContent> _pages = new();

    public UnsavedWebUrlSectionViewModel(string name, Func<string, Task<ImportedContent>> reader)
        : base(name, ServicesGroupKind.WebUrls, reader)
    {
        var tab = new MediaItemsTabViewModel(nameof(MediaItemKind.Playlists), MediaItemKind.Playlists,
            () => Task.FromResult<IEnumerable<IxmeRenModelBase>>(_pages.Values.SelectMany(x => x.Playlists).ToList()));
        tab.Service = ServiceInfo;
        Tabs.Add(tab);
    }

    protected override async Task<ImportedContent> ReadAsync(ImportedWebUrl resource)
    {
        var content = await base.ReadAsync(resource);
        _pages[resource.Url] = content;
        return content;
    }
}
