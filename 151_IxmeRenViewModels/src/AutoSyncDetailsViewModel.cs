/*
 * Turns one AutoSyncModel into what the details window binds to. The constructor stores the model
 * and the two icon classes, then builds one list of text lines for each side from its service,
 * account and item titles. It also fills Playlists with a title-only entry for each source item
 * title. Every property raises change notifications through ReactiveUI, but SourceDetails,
 * DestinationDetails and Playlists are computed only in the constructor, so setting AutoSync later
 * leaves them unchanged.
 */
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using IxmeRen.ViewModels.Models.AutoSyncModels;
using IxmeRen.ViewModels.Models.MusicItems;
using ReactiveUI;

namespace IxmeRen.ViewModels;

/// <summary>
/// The details window of an automatic sync: its two sides (service, account, items) and the playlists it syncs.
/// </summary>
public class AutoSyncDetailsViewModel : ViewModels.ViewModelBase
{
    private AutoSyncModel _autoSync;
    private IReadOnlyList<string> _sourceDetails = new List<string>();
    private IReadOnlyList<string> _destinationDetails = new List<string>();
    private string _sourceIconClass = string.Empty;
    private string _destinationIconClass = string.Empty;

    /// <summary>
    /// Leaves AutoSync null and every list empty.
    /// </summary>
    public AutoSyncDetailsViewModel()
    {
    }

    public AutoSyncDetailsViewModel(AutoSyncModel autoSync, string sourceIconClass = "", string destinationIconClass = "")
    {
        AutoSync = autoSync;
        SourceIconClass = sourceIconClass;
        DestinationIconClass = destinationIconClass;
        SourceDetails = DetailsOf(autoSync.From, autoSync.SourceAccountIdentifier, autoSync.SynchronizationSourceData);
        DestinationDetails = DetailsOf(autoSync.To, autoSync.DestinationAccountIdentifier, autoSync.SynchronizationDestinationData);
        // Playlists take their titles from the source side only, and unlike the detail lines they
        // keep null or empty titles.
        foreach (var title in autoSync.SynchronizationSourceData.ItemTitles)
        {
            Playlists.Add(new IxmeRenPlayList { Title = title });
        }
    }

    public AutoSyncModel AutoSync
    {
        get => _autoSync;
        set => this.RaiseAndSetIfChanged(ref _autoSync, value);
    }

    /// <summary>
    /// The lines of the source's side: its service, account and items.
    /// </summary>
    public IReadOnlyList<string> SourceDetails
    {
        get => _sourceDetails;
        set => this.RaiseAndSetIfChanged(ref _sourceDetails, value);
    }

    public IReadOnlyList<string> DestinationDetails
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

    /// <summary>
    /// Puts the service, then the account, before the item titles and drops null or empty entries;
    /// for example, service "A", an empty account and titles "X" and "Y" give A, X, Y.
    /// </summary>
    private static IReadOnlyList<string> DetailsOf(string service, string account, AutoSyncItemsData items) =>
        new[] { service, account }.Concat(items.ItemTitles).Where(x => !string.IsNullOrEmpty(x)).ToList();
}
