namespace IxmeRen.ViewModels.ViewModels.CommonViewModels;

/// <summary>
/// One past transfer in the history list: the playlist's name and how many of its tracks were
/// uploaded, not found or failed.
/// </summary>
public class ResultHistoryItem
{
    public ResultHistoryItem()
    {
    }

    public ResultHistoryItem(ResultHistoryEntry entry)
    {
        Entry = entry;
        Name = entry.Name;
        Uploaded = entry.Found.Count;
        NotFound = entry.NotFound.Count;
        Failed = entry.Failed.Count;
        Details = $"{entry.Source} → {entry.Destination}, {entry.Date.ToLocalTime():g}";
    }

    /// <summary>
    /// The transfer that the row stands for.
    /// </summary>
    public ResultHistoryEntry Entry { get; }

    public string Name { get; set; }

    public int Uploaded { get; set; }

    public int NotFound { get; set; }

    public int Failed { get; set; }

    public string Details { get; set; }
}
