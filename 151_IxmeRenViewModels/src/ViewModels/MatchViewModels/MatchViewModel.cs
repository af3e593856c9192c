using System.Collections.ObjectModel;
using System.Windows.Input;

namespace IxmeRen.ViewModels.ViewModels.MatchViewModels;

/// <summary>
/// The match step of a transfer: the items being matched with their summaries, the matched tracks
/// of the selected one, and the commands that match, go on or cancel. One instance serves every
/// match page and window, so it extends the search-track page's view model.
/// </summary>
public class MatchViewModel : ViewModels.MatchViewModel
{
    private string _title;
    private bool _isNotBusy = true;
    private bool _isMatchVisible = true;
    private string _matchButtonText;
    private string _statusText;

    public string Title
    {
        get => _title;
        set => SetProperty(ref _title, value);
    }

    public ObservableCollection<MatchItemViewModel> MatchItems { get; } = new();

    /// <summary>
    /// This view model, as the manage-ignored window reaches it.
    /// </summary>
    public MatchViewModel Match => this;

    public ManageIgnoredViewModel ManageIgnored { get; } = new();

    public bool IsNotBusy
    {
        get => _isNotBusy;
        set => SetProperty(ref _isNotBusy, value);
    }

    public bool IsMatchVisible
    {
        get => _isMatchVisible;
        set => SetProperty(ref _isMatchVisible, value);
    }

    public string MatchButtonText
    {
        get => _matchButtonText;
        set => SetProperty(ref _matchButtonText, value);
    }

    public string StatusText
    {
        get => _statusText;
        set => SetProperty(ref _statusText, value);
    }

    /// <summary>
    /// Takes the <see cref="MatchItemViewModel"/> to open.
    /// </summary>
    public ICommand SelectItemCommand { get; set; }

    public ICommand MatchCommand { get; set; }

    public ICommand ContinueCommand { get; set; }

    public ICommand CancelCommand { get; set; }

    public ICommand BackCommand { get; set; }

    public ICommand CleanListCommand { get; set; }

    public ICommand ShowUserGuide { get; set; }
}
