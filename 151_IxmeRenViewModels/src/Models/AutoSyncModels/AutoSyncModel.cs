using System;
using System.Collections.Generic;
using Newtonsoft.Json;
using ReactiveUI;

namespace IxmeRen.ViewModels.Models.AutoSyncModels;

/// <summary>
/// An automatic sync that the user set up: what it copies from where to where, how often, and how
/// its last run went. Kept in the program's folder (Paths.AutoSyncModels). ReactiveObject is a data contract, so the
/// members kept in the file are marked.
/// </summary>
public class AutoSyncModel : ReactiveObject
{
    /// <summary>
    /// The statuses of a run (the status column's style classes).
    /// </summary>
    public const string Succeeded = "Success";
    public const string Failed = "Failed";

    private bool _isSelected;
    private string _status = string.Empty;
    private string _statusDescription = string.Empty;
    private DateTime? _lastSynchronized;

    [JsonProperty]
    public string Id { get; set; } = Guid.NewGuid().ToString();
    [JsonProperty]
    public string Name { get; set; } = string.Empty;
    [JsonProperty]
    public string Description { get; set; } = string.Empty;

    /// <summary>
    /// Source and destination service names.
    /// </summary>
    [JsonProperty]
    public string From { get; set; } = string.Empty;
    [JsonProperty]
    public string To { get; set; } = string.Empty;

    [JsonProperty]
    public string SourceAccountIdentifier { get; set; } = string.Empty;
    [JsonProperty]
    public string DestinationAccountIdentifier { get; set; } = string.Empty;
    [JsonProperty]
    public string SourcePlaylistTitle { get; set; } = string.Empty;
    [JsonProperty]
    public string DestinationPlaylistTitle { get; set; } = string.Empty;

    /// <summary>
    /// The ids of the synced items at the source and at the destination.
    /// </summary>
    [JsonProperty]
    public AutoSyncItemsData SynchronizationSourceData { get; set; } = new();
    [JsonProperty]
    public AutoSyncItemsData SynchronizationDestinationData { get; set; } = new();

    [JsonProperty]
    public string SyncType { get; set; } = string.Empty;
    [JsonProperty]
    public TimeSpan SynchronizationPeriod { get; set; } = TimeSpan.FromDays(1);
    [JsonProperty]
    public DateTime StartDate { get; set; } = DateTime.Now;
    [JsonProperty]
    public string FolderPath { get; set; } = string.Empty;

    /// <summary>
    /// The titles of the options ticked on the creation page.
    /// </summary>
    [JsonProperty]
    public List<string> Options { get; set; } = new();

    [JsonProperty]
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

    /// <summary>
    /// True when the next synchronization is reached.
    /// </summary>
    public bool IsDue(DateTime now) => NextSynchronization <= now;

    [JsonProperty]
    public string Status
    {
        get => _status;
        set => this.RaiseAndSetIfChanged(ref _status, value);
    }

    [JsonProperty]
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
