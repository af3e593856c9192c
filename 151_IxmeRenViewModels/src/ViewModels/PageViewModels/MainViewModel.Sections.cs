using System;
using System.Collections.Generic;
using System.Linq;
using System.Reactive;
using System.Reactive.Linq;
using System.Threading.Tasks;
using IxmeRen.Abstractions;
using IxmeRen.Abstractions.Localization;
using IxmeRen.Abstractions.OnlineProviders;
using IxmeRen.ViewModels.Constants;
using IxmeRen.ViewModels.Enum;
using IxmeRen.ViewModels.Models.ServicesModels;
using IxmeRen.ViewModels.Services.Settings.Models.ImportedResourcesSettings;
using IxmeRen.ViewModels.Services.Settings.Models.ImportedResourcesSettings.Interfaces;
using IxmeRen.ViewModels.ViewModels.Base;
using IxmeRen.ViewModels.ViewModels.Builders;
using IxmeRen.ViewModels.ViewModels.TabViewModels;
using ReactiveUI;

namespace IxmeRen.ViewModels.ViewModels.PageViewModels;

/// <summary>
/// The program's sections: made once by SectionsBuilder and handed to the pages that list them (the start
/// page's groups with the favourites first, the transfer destinations, the smart playlists, the stats, the
/// settings' imported resources), the side bar of the sections opened, and opening one.
/// </summary>
public partial class MainViewModel
{
    private readonly List<SectionViewModelBase> _openedSections = new();

    /// <summary>
    /// Every section of the program.
    /// </summary>
    public IReadOnlyList<SectionViewModelBase> Sections { get; private set; } = Array.Empty<SectionViewModelBase>();

    /// <summary>
    /// The side bar's item: opens the section it stands for.
    /// </summary>
    public ReactiveCommand<SectionViewModelBase, Unit> SelectServiceCommand { get; private set; }

    private void BuildSections()
    {
        SelectServiceCommand = ReactiveCommand.CreateFromTask<SectionViewModelBase>(OpenSectionAsync);
        Sections = SectionsBuilder.Build().Concat(new SectionViewModelBase[] { ChartsVM, ExploreVM, GlobalSearch }).ToList();
        var favourites = (System.IO.File.Exists(Paths.FavMusicServices)
            ? DataReadWriter.Load<List<string>>(Paths.FavMusicServices)
            : null) ?? new List<string>();
        foreach (var section in Sections)
        {
            section.IsFavourite = favourites.Contains(section.Name);
            section.WhenAnyValue(x => x.IsFavourite).Skip(1).Subscribe(_ => OnFavouriteChanged());
        }

        SectionViewModelBase.RestoreAccounts(Sections);
        SettingsVM.LoggedServicesViewModel.Refresh(Sections);
        SetSectionGroups();
        TransferToVM.SetGroups(GroupSections(Sections.Where(x => x.CanCreatePlaylist)));
        SmartPlaylistServicesVM.SetGroups(GroupSections(Sections.Where(x => x.CanCreatePlaylist)));
        StatsVM.SetGroups(GroupSections(Sections.Where(StatsViewModel.HasLibrary)));
        foreach (var section in Sections)
        {
            if (section is IImportedResourcesService<ImportedFile> files)
            {
                SettingsVM.ImportedFiles.Add(files);
            }

            if (section is IImportedResourcesService<ImportedWebUrl> webUrls)
            {
                SettingsVM.ImportedWebUrls.Add(webUrls);
            }
        }
    }

    /// <summary>
    /// The start page's groups: the favourites, then the sections by their group.
    /// </summary>
    private void SetSectionGroups()
    {
        var groups = new List<ServicesGroup>();
        var favourites = Sections.Where(x => x.IsFavourite).ToList();
        if (favourites.Count > 0)
        {
            groups.Add(new ServicesGroup(LocalizationProvider.Localization["ServicesGroups.Favourites"]?.ToString(), favourites));
        }

        groups.AddRange(GroupSections(Sections));
        StartVM.SetGroups(groups);
    }

    private static IEnumerable<ServicesGroup> GroupSections(IEnumerable<SectionViewModelBase> sections) =>
        sections.GroupBy(x => x.Group).OrderBy(x => x.Key).Select(x => new ServicesGroup(
            LocalizationProvider.Localization["ServicesGroups." + x.Key]?.ToString(), x,
            x.Key is ServicesGroupKind.MusicServices or ServicesGroupKind.MediaServers
                ? ServiceGroupStyleKey.Normal
                : ServiceGroupStyleKey.Small)).ToList();

    private void OnFavouriteChanged()
    {
        DataReadWriter.Save(Paths.FavMusicServices, Sections.Where(x => x.IsFavourite).Select(x => x.Name).ToList());
        SetSectionGroups();
    }

    /// <summary>
    /// The side bar's sections: the opened ones whose name holds the search text.
    /// </summary>
    private void FilterSidebar()
    {
        var shown = _openedSections.Where(x => string.IsNullOrWhiteSpace(SearchText) ||
                                               x.Name.Contains(SearchText.Trim(), StringComparison.OrdinalIgnoreCase))
            .ToList();
        SidebarItems.Clear();
        foreach (var section in shown)
        {
            SidebarItems.Add(section);
        }
    }

    /// <summary>
    /// Opens a section (picked on the start page or in a side bar): it becomes the side bar's selection
    /// and its page opens; a service not signed in to shows its sign-in, the others their first tab.
    /// </summary>
    public async Task OpenSectionAsync(SectionViewModelBase section)
    {
        if (section == null)
        {
            return;
        }

        if (!_openedSections.Contains(section))
        {
            _openedSections.Add(section);
            ServiceSidebarViewModel.Services.Add(section);
            FilterSidebar();
        }

        SelectedSidebarItem = section;
        SelectedSection = section;
        ServiceSidebarViewModel.CurrentInstance = section;
        if (section.RequiresSignIn)
        {
            await section.AddAccountCommand.Execute();
            return;
        }

        await section.OnOpenedAsync();
        // The page shows the tab's list: an item left open (by Home or the side bar) is closed as the back arrow closes it.
        if (section.SelectedTab is MediaItemsTabViewModel { Kind: not MediaItemKind.Tracks } openTab)
        {
            openTab.SelectedPlaylist = null;
        }

        GlobalContainer.NavigationContainer?.MainPage?.PagesNavigation.NavigateTo(section.PageKey);
        // The open tab is read again where it is unread (after a sign-out and a new sign-in).
        if (section.SelectedTab is null or { IsLoaded: false, IsLoading: false } && section.Tabs.Count > 0)
        {
            await section.SelectTabAsync(section.SelectedTab ?? section.Tabs[0]);
        }

        OnSelectedTabChanged();
    }

    /// <summary>
    /// A section signed in: it is listed with the signed-in services and its page opens.
    /// </summary>
    public void OnSectionSignedIn(SectionViewModelBase section)
    {
        var loggedServices = SettingsVM?.LoggedServicesViewModel.LoggedServices;
        if (loggedServices != null && !loggedServices.Contains(section))
        {
            loggedServices.Add(section);
        }

        this.RaisePropertyChanged(nameof(HasLoggedAccounts));
        if (SelectedSidebarItem == section)
        {
            _ = OpenSectionAsync(section);
        }
    }

    /// <summary>
    /// A section signed out: it leaves the signed-in services, and its page, if open, shows its sign-in.
    /// </summary>
    public void OnSectionSignedOut(SectionViewModelBase section)
    {
        SettingsVM?.LoggedServicesViewModel.LoggedServices.Remove(section);
        this.RaisePropertyChanged(nameof(HasLoggedAccounts));
        if (SelectedSidebarItem == section && section.RequiresSignIn)
        {
            _ = OpenSectionAsync(section);
        }
    }

    /// <summary>
    /// Tells the views that show the open tab (the content, the bottom bar's share and export) that it changed.
    /// </summary>
    public void OnSelectedTabChanged()
    {
        this.RaisePropertyChanged(nameof(SelectedTab));
        ShareHandler.Refresh();
        ExportHandler.Refresh();
    }
}
