using System;
using System.Collections.Generic;

namespace IxmeRen.ViewModels.Models.AutoSyncModels.ReportModels;

/// <summary>
/// What a run of an automatic sync added and removed, of one item kind (tracks, albums).
/// </summary>
public class AutoSyncItemsReport<T>
{
    public string AutoSyncId { get; set; } = string.Empty;
    public DateTime Date { get; set; }
    public List<T> Added { get; set; } = new();
    public List<T> Removed { get; set; } = new();
}
