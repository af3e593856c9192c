using ReactiveUI;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Reactive;
using System.Threading.Tasks;
using IxmeRen.Abstractions.Localization;
using IxmeRen.Lib.BillboardUrl;
using IxmeRen.Lib.BillboardUrl.Enums;
using IxmeRen.MessageBoxManager;
using IxmeRen.ViewModels.Constants;
using IxmeRen.ViewModels.Enum;
using IxmeRen.ViewModels.Models.MusicItems;
using IxmeRen.ViewModels.Services.MusicServices.WebUrls;
using IxmeRen.ViewModels.ViewModels.TabViewModels.ChartsContentTabs;

namespace IxmeRen.ViewModels.ViewModels.SectionViewModels;

/// <summary>
/// The Billboard page: its charts in three rows (the general charts, the charts of a genre, the artists' charts);
/// picking one reads it (a song chart's rows are looked up on YouTube Music) and shows it on the chart page. The
/// last tile hands over to the Billboard web section, where the user pastes a chart's address.
/// </summary>
public class BillBoardViewModel : ViewModelBase
{
    private const string ChartsUrl = "https://www.billboard.com/charts/";
    private const string Logo = "avares://IxmeRen/Assets/ChartsLogo/Billboard-charts-logo.png";

    /// <summary>
    /// The name of the web section that reads a pasted Billboard address.
    /// </summary>
    private const string WebSectionName = "Billboard";

    /// <summary>
    /// The charts that the rows offer, by the chart part's categories.
    /// </summary>
    private static readonly (ChartsCategory Category, string Name, string Path, MediaItemKind Kind)[] Charts =
    [
        (ChartsCategory.TopCharts, "Billboard Hot 100", "hot-100", MediaItemKind.Tracks),
        (ChartsCategory.BillBoard200, "Billboard 200", "billboard-200", MediaItemKind.Albums),
        (ChartsCategory.GreatestOfAllTime, "Greatest of All Time Hot 100 Singles", "greatest-hot-100-singles", MediaItemKind.Tracks),
        (ChartsCategory.HitsOfTheWorld, "Billboard Global 200", "billboard-global-200", MediaItemKind.Tracks),
        (ChartsCategory.Rock, "Hot Rock & Alternative Songs", "hot-rock-songs", MediaItemKind.Tracks),
        (ChartsCategory.Pop, "Pop Airplay", "pop-songs", MediaItemKind.Tracks),
        (ChartsCategory.Electronic, "Hot Dance/Electronic Songs", "dance-electronic-songs", MediaItemKind.Tracks),
        (ChartsCategory.Country, "Hot Country Songs", "country-songs", MediaItemKind.Tracks),
        (ChartsCategory.SongsOfTheSummer, "Songs of the Summer", "summer-songs", MediaItemKind.Tracks)
    ];

    private static readonly (ArtistsCategory Category, string Name, string Path)[] ArtistCharts =
    [
        (ArtistsCategory.Artists100, "Artist 100", "artist-100"),
        (ArtistsCategory.Social50, "Social 50", "social-50")
    ];

    private bool _isLoading;
    private string _loadingText = string.Empty;

    public BillBoardViewModel()
    {
        SelectService = ReactiveCommand.CreateFromTask<BillBoardChartItem>(OpenChartAsync);
        NavigateToParser = ReactiveCommand.CreateFromTask(OpenParserAsync);
        BackCommand = ReactiveCommand.Create(() => GlobalContainer.NavigationContainer?.MainPage?.NavigateBack());
    }

    public bool IsLoading
    {
        get => _isLoading;
        set => this.RaiseAndSetIfChanged(ref _isLoading, value);
    }

    public string LoadingText
    {
        get => _loadingText;
        set => this.RaiseAndSetIfChanged(ref _loadingText, value);
    }

    public ObservableCollection<BillBoardChartItem> FirstRowServices { get; } = new();

    public ObservableCollection<BillBoardChartItem> SecondRowServices { get; } = new();

    public ObservableCollection<BillBoardChartItem> ThirdRowServices { get; } = new();

    public ReactiveCommand<BillBoardChartItem, Unit> SelectService { get; }

    public ReactiveCommand<Unit, Unit> NavigateToParser { get; }

    public ReactiveCommand<Unit, Unit> BackCommand { get; }

    /// <summary>
    /// Fills the rows when the page opens: the general charts, the genres' charts, the artists' charts.
    /// </summary>
    public void InitializeBillBoard()
    {
        if (FirstRowServices.Count > 0)
        {
            return;
        }

        foreach (var (category, name, path, kind) in Charts)
        {
            var tabType = category is ChartsCategory.TopCharts or ChartsCategory.BillBoard200 or ChartsCategory.GreatestOfAllTime
                or ChartsCategory.HitsOfTheWorld ? TabType.General : TabType.Specific;
            (tabType == TabType.General ? FirstRowServices : SecondRowServices).Add(Item(name, path, tabType, kind));
        }

        foreach (var (_, name, path) in ArtistCharts)
        {
            ThirdRowServices.Add(Item(name, path, TabType.Artists, MediaItemKind.Artists));
        }
    }

    /// <summary>
    /// A chart's rows: a song chart's tracks, an album or artist chart's albums or artists.
    /// </summary>
    public static async Task<ImportedContent> ReadChartAsync(BillBoardChartItem item)
    {
        switch (item.Kind)
        {
            case MediaItemKind.Albums:
                var content = new ImportedContent();
                content.Albums.AddRange((await BillboardParser.GetAlbum(item.Url))
                    .Select(x => WebUrlConverters.Album(x.Title, x.Artist, null, x.ImageLink)));
                return content;
            case MediaItemKind.Artists:
                content = new ImportedContent();
                content.Artists.AddRange((await BillboardParser.GetArtist(item.Url))
                    .Select(x => new IxmeRenArtist { Id = x.Artist ?? string.Empty, Title = x.Artist ?? string.Empty, ImageUrl = x.ImageLink ?? string.Empty }));
                return content;
            default:
                return await WebUrlReaders.Billboard(item.Url);
        }
    }

    private static BillBoardChartItem Item(string name, string path, TabType tabType, MediaItemKind kind) => new()
    {
        Name = name, Url = ChartsUrl + path + "/", ImageUrl = Logo, TabType = tabType, Kind = kind
    };

    /// <summary>
    /// Reads the chart, then shows it on the chart page; a chart that can't be read shows the error.
    /// </summary>
    private async Task OpenChartAsync(BillBoardChartItem item)
    {
        if (item == null)
        {
            return;
        }

        var chart = new ChartTracksTabViewModel(item.Name, () => ReadChartAsync(item), item.ImageUrl);
        LoadingText = LocalizationProvider.Localization.Texts.ParseBillboardChart;
        IsLoading = true;
        try
        {
            await chart.LoadAsync();
            chart.IsLoaded = true;
        }
        catch (Exception exception)
        {
            _ = MessageBox.ShowError(exception.Message);
            return;
        }
        finally
        {
            IsLoading = false;
        }

        if (MainViewModel?.ChartsVM != null)
        {
            MainViewModel.ChartsVM.SelectedChartTab = chart;
        }

        GlobalContainer.NavigationContainer?.MainPage?.PagesNavigation.NavigateTo("ChartsContentPage");
    }

    /// <summary>
    /// Opens the Billboard web section and its page where a chart's address is pasted (its import command).
    /// </summary>
    private async Task OpenParserAsync()
    {
        var section = MainViewModel?.Sections.FirstOrDefault(x => x.Name == WebSectionName);
        if (section == null)
        {
            return;
        }

        await MainViewModel.OpenSectionAsync(section);
        var import = section.Tabs.SelectMany(x => x.Commands).FirstOrDefault(x => x.Name == Constants.Commands.WebUrlImport);
        if (import != null)
        {
            await import.ExecuteAsync(null);
        }
    }
}
