using ReactiveUI;
using System.Collections.ObjectModel;
using System.Reactive;

namespace IxmeRen.ViewModels.ViewModels.SectionViewModels;

/// <summary>
/// The Billboard page: the charts in three rows; picking one reads it as a web URL source (logic: charts issue).
/// </summary>
public class BillBoardViewModel : ViewModelBase
{
    private bool _isLoading;
    private string _loadingText = string.Empty;

    public BillBoardViewModel()
    {
        SelectService = ReactiveCommand.Create<BillBoardChartItem>(_ => { });
        NavigateToParser = ReactiveCommand.Create(() => { });
        BackCommand = ReactiveCommand.Create(() => IxmeRen.ViewModels.Constants.GlobalContainer.NavigationContainer?.MainPage?.NavigateBack());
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

    /// <summary>Fills the rows when the page opens (logic: charts issue).</summary>
    public void InitializeBillBoard() { }
}
