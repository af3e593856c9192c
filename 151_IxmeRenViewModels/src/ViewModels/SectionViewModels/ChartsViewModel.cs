using ReactiveUI;
using System;
using System.Collections.ObjectModel;
using System.Reactive;
using System.Threading.Tasks;
using IxmeRen.ViewModels.Constants;
using IxmeRen.ViewModels.Enum;
using IxmeRen.ViewModels.ViewModels.Base;
using IxmeRen.ViewModels.ViewModels.TabViewModels;
using IxmeRen.ViewModels.ViewModels.TabViewModels.ChartsContentTabs;
using static IxmeRen.ViewModels.Services.MusicServices.WebUrls.WebUrlReaders;

namespace IxmeRen.ViewModels.ViewModels.SectionViewModels;

/// <summary>
/// The charts, a section of the start page: the chart sources ("ChartsPage"); picking one shows its charts as
/// tiles ("ChartsTabPage"; Billboard opens its own page), and opening a chart reads its tracks
/// ("ChartsContentPage").
/// </summary>
public class ChartsViewModel : SectionViewModelBase
{
    private const string BillboardLogo = "avares://IxmeRen/Assets/ChartsLogo/Billboard-charts-logo.png";
    private const string NaverVibeChart = "https://vibe.naver.com/chart/";
    private const string TikTokWeeklyChart = "https://tokboard.com/";
    private const string FloChart = "https://www.music-flo.com/detail/chart/1";

    private ChartsServiceViewModel _selectedChartsService;
    private ChartTracksTabViewModel _selectedChartTab;

    public ChartsViewModel() : base("Charts", ServicesGroupKind.Catalogues)
    {
        LogoKey = LogoStyleKey.WebUrl;
        SmallLogoKey = LogoStyleKey.WebUrl;
        LeftSideBarLogoKey = LeftSideBarLogoKey.WebUrl;
        SelectService = ReactiveCommand.Create<ChartsServiceViewModel>(Select);
        BackCommand = ReactiveCommand.Create(() => GlobalContainer.NavigationContainer?.MainPage?.NavigateBack());
        // The sources' images are the program's own (their logos), so nothing is loaded as a tile is shown.
        ChartsServiceImage = ReactiveCommand.Create<ChartsServiceViewModel>(_ => { });
        ChartsTab.BackCommand = BackCommand;
        ChartsTab.TabOpened += tab =>
        {
            SelectedChartTab = tab as ChartTracksTabViewModel;
            GlobalContainer.NavigationContainer?.MainPage?.PagesNavigation.NavigateTo("ChartsContentPage");
        };

        ChartsServices.Add(new ChartsServiceViewModel("Billboard", BillboardLogo, "https://www.billboard.com/charts/") { PageKey = "BillBoardPage" });
        ChartsServices.Add(new ChartsServiceViewModel("TikTok", null, TikTokWeeklyChart,
            ("TikTok weekly chart", () => TikTokWeekly(TikTokWeeklyChart))));
        ChartsServices.Add(new ChartsServiceViewModel("Soribada", null, "https://www.soribada.com/",
            ("Realtime", SoribadaRealtimeChart), ("Daily", SoribadaDailyChart), ("Weekly", SoribadaWeeklyChart),
            ("Monthly", SoribadaMonthlyChart)));
        ChartsServices.Add(new ChartsServiceViewModel("Naver VIBE", null, NaverVibeChart + "total",
            ("Top 100", () => NaverVibe(NaverVibeChart + "total")), ("Domestic", () => NaverVibe(NaverVibeChart + "domestic")),
            ("Overseas", () => NaverVibe(NaverVibeChart + "oversea"))));
        ChartsServices.Add(new ChartsServiceViewModel("FLO", null, FloChart, ("FLO chart", () => Flo(FloChart))));
        ChartsServices.Add(new ChartsServiceViewModel("Defected", null, "https://defected.com/", ("Releases", DefectedReleases)));
        ChartsServices.Add(new ChartsServiceViewModel("HDtracks", null, "https://www.hdtracks.com/",
            ("New releases", HDtracksNewReleases), ("Best sellers", HDtracksBestSellers), ("Pre-orders", HDtracksPreOrders)));
        ChartsServices.Add(new ChartsServiceViewModel("You42", null, "https://you42.com/", ("Top albums", You42TopAlbums)));
    }

    public override string PageKey => "ChartsPage";

    public ObservableCollection<ChartsServiceViewModel> ChartsServices { get; } = new();

    public ChartsServiceViewModel SelectedChartsService
    {
        get => _selectedChartsService;
        set => this.RaiseAndSetIfChanged(ref _selectedChartsService, value);
    }

    /// <summary>
    /// Run as a source's tile image is initialized, with the source.
    /// </summary>
    public ReactiveCommand<ChartsServiceViewModel, Unit> ChartsServiceImage { get; }

    public ReactiveCommand<ChartsServiceViewModel, Unit> SelectService { get; }

    public ReactiveCommand<Unit, Unit> BackCommand { get; }


    /// <summary>
    /// The charts of the picked source, as tiles.
    /// </summary>
    public TilesTabViewModelBase ChartsTab { get; } = new();

    /// <summary>
    /// The chart opened from the tiles (or from the Billboard page); it is the section's open tab, which the main
    /// view's transfer, share and export take, with the commands of a tab of tracks that apply to a chart (export,
    /// the tracks' details and lyrics, its reload).
    /// </summary>
    public ChartTracksTabViewModel SelectedChartTab
    {
        get => _selectedChartTab;
        set
        {
            this.RaiseAndSetIfChanged(ref _selectedChartTab, value);
            if (value != null)
            {
                OfferCommands(value);
            }

            SelectedTab = value;
        }
    }

    /// <summary>
    /// Reads the open chart again.
    /// </summary>
    public override Task ReloadTabsAsync()
    {
        if (SelectedChartTab != null)
        {
            SelectedChartTab.IsLoaded = false;
        }

        return base.ReloadTabsAsync();
    }

    private void Select(ChartsServiceViewModel service)
    {
        if (service == null)
        {
            return;
        }

        SelectedChartsService = service;
        ChartsTab.Title = service.Name;
        ChartsTab.OpenedTab = null;
        ChartsTab.Tabs.Clear();
        foreach (var chart in service.Charts)
        {
            ChartsTab.Tabs.Add(chart);
        }

        GlobalContainer.NavigationContainer?.MainPage?.PagesNavigation.NavigateTo(service.PageKey);
    }
}
