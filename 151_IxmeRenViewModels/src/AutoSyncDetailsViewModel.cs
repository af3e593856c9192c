using IxmeRen.ViewModels.Models.AutoSyncModels;
using IxmeRen.ViewModels.Models.MusicItems;
using ReactiveUI;
using System.Collections.ObjectModel;
using System.Reactive;

namespace IxmeRen.ViewModels;

/// <summary>
/// The details window of an automatic sync: its two sides and the items it syncs.
/// </summary>
public class AutoSyncDetailsViewModel : ViewModels.ViewModelBase
{
    private AutoSyncModel _autoSync;
    private string _sourceDetails = string.Empty;
    private string _destinationDetails = string.Empty;
    private string _sourceIconClass = string.Empty;
    private string _destinationIconClass = string.Empty;

    public AutoSyncModel AutoSync
    {
        get => _autoSync;
        set => this.RaiseAndSetIfChanged(ref _autoSync, value);
    }

    public string SourceDetails
    {
        get => _sourceDetails;
        set => this.RaiseAndSetIfChanged(ref _sourceDetails, value);
    }

    public string DestinationDetails
    {
        get => _destinationDetails;
        set => this.RaiseAndSetIfChanged(ref _destinationDetails, value);
    }

    public string SourceIconClass
    {
        get => _sourceIconClass;
        set => this.RaiseAndSetIfChanged(ref _sourceIconClass, value);
    }

    public string DestinationIconClass
    {
        get => _destinationIconClass;
        set => this.RaiseAndSetIfChanged(ref _destinationIconClass, value);
    }

    public ObservableCollection<IxmeRenPlayList> Playlists { get; } = new();

}
