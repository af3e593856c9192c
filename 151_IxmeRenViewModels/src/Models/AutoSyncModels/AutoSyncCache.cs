using System;
using System.Collections.Generic;

namespace IxmeRen.ViewModels.Models.AutoSyncModels;

/// <summary>
/// The item ids an automatic sync found at its last run, by item (playlist, album) id.
/// </summary>
public class AutoSyncCache
{
    public string AutoSyncId { get; set; } = string.Empty;
    public DateTime Date { get; set; }
    public Dictionary<string, List<string>> TrackIdsByItem { get; set; } = new();
}
