using System;
using ReactiveUI;

namespace IxmeRen.ViewModels.Models.AutoSyncModels;

/// <summary>
/// An automatic sync that the user set up: what it copies from where to where, how often, and how
/// its last run went. Kept in the program's folder (Paths.AutoSyncModels).
/// </summary>
public class AutoSyncModel : ReactiveObject
{
    private bool _isSelected;
    private string _status = string.Empty;
    private string _statusDescription = string.Empty;
    private DateTime? _lastSynchronized;

    public string Id { get; set; } = Guid.NewGuid().ToString();
    public string Name { get; set; } = string.Empty;
    public string Description { get; set; } = string.Empty;

    /// <summary>
    /// Source and destination service names.
    /// </summary>
    public string From { get; set; } = string.Empty;
    public string To { get; set; } = string.Empty;

    public string SourceAccountIdentifier { get; set; } = string.Empty;
    public string DestinationAccountIdentifier { get; set; } = string.Empty;
    public string SourcePlaylistTitle { get; set; } = string.Empty;
    public string DestinationPlaylistTitle { get; set; } = string.Empty;

    /// <summary>
    /// The ids of the synced items at the source and at the destination.
    /// </summary>
    public AutoSyncItemsData SynchronizationSourceData { get; set; } = new();
    public AutoSyncItemsData SynchronizationDestinationData { get; set; } = new();

    public string SyncType { get; set; } = string.Empty;
    public TimeSpan SynchronizationPeriod { get; set; } = TimeSpan.FromDays(1);
    public DateTime StartDate { get; set; } = DateTime.Now;
    public string FolderPath { get; set; } = string.Empty;

    public DateTime? LastSynchronized
    {
        get => _lastSynchronized;
        set
        {
            this.RaiseAndSetIfChanged(ref _lastSynchronized, value);
            this.RaisePropertyChanged(nameof(NextSynchronization));
        }
    }

    public DateTime NextSynchronization =>
        LastSynchronized.HasValue ? LastSynchronized.Value + SynchronizationPeriod : StartDate;

    public string Status
    {
        get => _status;
        set => this.RaiseAndSetIfChanged(ref _status, value);
    }

    public string StatusDescription
    {
        get => _statusDescription;
        set => this.RaiseAndSetIfChanged(ref _statusDescription, value);
    }

    public bool IsSelected
    {
        get => _isSelected;
        set => this.RaiseAndSetIfChanged(ref _isSelected, value);
    }
}
