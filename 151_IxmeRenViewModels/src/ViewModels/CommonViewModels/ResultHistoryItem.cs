namespace IxmeRen.ViewModels.ViewModels.CommonViewModels;

/// <summary>
/// One past transfer in the history list: the playlist's name and how many of its tracks were
/// uploaded, not found or failed.
/// </summary>
public class ResultHistoryItem
{
    public string Name { get; set; }

    public int Uploaded { get; set; }

    public int NotFound { get; set; }

    public int Failed { get; set; }

    public string Details { get; set; }
}
