using ReactiveUI;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Reactive;
using System.Threading.Tasks;
using IxmeRen.ViewModels.Constants;
using IxmeRen.ViewModels.Enum;
using IxmeRen.ViewModels.Models.MusicItems.Base;
using IxmeRen.ViewModels.ViewModels.Base;
using IxmeRen.ViewModels.ViewModels.TabViewModels;

namespace IxmeRen.ViewModels.ViewModels.SectionViewModels;

/// <summary>
/// The explore page, a section of the start page: songs from the libraries that the sections have read, and a row
/// of each section's playlists. A song opens its section; a playlist opens in its section. It reads the sections
/// again each time it opens.
/// </summary>
public class ExploreViewModel : SectionViewModelBase
{
    /// <summary>
    /// How many songs the page shows, and how many of them one section gives at most.
    /// </summary>
    private const int SongsCount = 12;
    private const int SongsPerSection = 4;

    private readonly Func<IEnumerable<SectionViewModelBase>> _sections;

    public ExploreViewModel(Func<IEnumerable<SectionViewModelBase>> sections = null) : base("Explore", ServicesGroupKind.Catalogues)
    {
        _sections = sections ?? (() => MainViewModel?.Sections ?? Enumerable.Empty<SectionViewModelBase>());
        LogoKey = LogoStyleKey.WebUrl;
        SmallLogoKey = LogoStyleKey.WebUrl;
        LeftSideBarLogoKey = LeftSideBarLogoKey.WebUrl;
        SelectService = ReactiveCommand.CreateFromTask<ExploreWidget>(OpenAsync);
        BackToMainMenu = ReactiveCommand.Create(() => GlobalContainer.NavigationContainer?.MainPage?.PagesNavigation.NavigateToStartPage());
    }

    public override string PageKey => "ExplorePage";

    public string Image { get; set; } = string.Empty;

    public ObservableCollection<ExploreWidget> SectionWidgetList { get; } = new();

    public ObservableCollection<ExploreWidget> SongWidgetList { get; } = new();

    public ReactiveCommand<ExploreWidget, Unit> SelectService { get; }

    public ReactiveCommand<Unit, Unit> BackToMainMenu { get; }

    public override Task OnOpenedAsync() => RefreshAsync();

    /// <summary>
    /// The widgets of what the sections with a library have read.
    /// </summary>
    public async Task RefreshAsync()
    {
        SectionWidgetList.Clear();
        SongWidgetList.Clear();
        foreach (var section in _sections().Where(StatsViewModel.HasLibrary).ToList())
        {
            var library = await StatsLibrary.ReadAsync(section, false);
            if (library.Playlists.Count > 0)
            {
                var row = new ExploreWidget(section.Name, section) { Service = section.ServiceInfo, IsLoaded = true };
                row.MediaItems = new ObservableCollection<IxmeRenModelBase>(library.Playlists);
                SectionWidgetList.Add(row);
            }

            var images = library.Items.SelectMany(item => item.AllTracks.Select(track => (track, item.ImageUrl)));
            foreach (var (track, itemImage) in images.DistinctBy(x => (x.track.Title, x.track.Artist)).Take(SongsPerSection))
            {
                if (SongWidgetList.Count < SongsCount)
                {
                    SongWidgetList.Add(new ExploreWidget($"{track.Title} - {track.Artist}", section)
                    {
                        Image = string.IsNullOrEmpty(track.ImageUrl) ? itemImage : track.ImageUrl, Content = section
                    });
                }
            }
        }
    }

    private async Task OpenAsync(ExploreWidget widget)
    {
        if (widget?.Content is SectionViewModelBase section && MainViewModel != null)
        {
            await MainViewModel.OpenSectionAsync(section);
        }
    }
}
