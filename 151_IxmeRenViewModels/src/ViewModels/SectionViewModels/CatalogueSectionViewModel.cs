using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using IxmeRen.ViewModels.Enum;
using IxmeRen.ViewModels.Models.MusicItems;
using IxmeRen.ViewModels.Models.MusicItems.Base;
using IxmeRen.ViewModels.ViewModels.Base;
using IxmeRen.ViewModels.ViewModels.TabViewModels;

namespace IxmeRen.ViewModels.ViewModels.SectionViewModels;

/// <summary>
/// A public catalogue or chart that needs no address (radio stations, a store's lists, a site's charts):
/// one tab per list, read by the catalogue's reader when the tab is opened.
/// </summary>
public class CatalogueSectionViewModel : SectionViewModelBase
{
    public CatalogueSectionViewModel(string name, params (string Title, MediaItemKind Kind, Func<Task<ImportedContent>> Read)[] lists)
        : base(name, ServicesGroupKind.Catalogues)
    {
        LogoKey = LogoStyleKey.WebUrl;
        SmallLogoKey = LogoStyleKey.WebUrl;
        LeftSideBarLogoKey = LeftSideBarLogoKey.WebUrl;
        foreach (var (title, kind, read) in lists)
        {
            var tab = new MediaItemsTabViewModel(title, kind, async () => ItemsOf(await read(), kind));
            tab.Service = ServiceInfo;
            Tabs.Add(tab);
        }
    }

    private static IEnumerable<IxmeRenModelBase> ItemsOf(ImportedContent content, MediaItemKind kind) =>
        kind == MediaItemKind.Albums ? content.Albums : content.Playlists;
}
