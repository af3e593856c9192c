namespace IxmeRen.ViewModels.ViewModels.Commands;

/// <summary>
/// The lyrics window: the track's name and its lyrics.
/// </summary>
public class TrackLyricsViewModel : CommandDialogViewModelBase
{
    public TrackLyricsViewModel(string title, string lyricsText)
    {
        Title = title;
        LyricsText = lyricsText;
    }

    public string Title { get; }

    public string LyricsText { get; }
}
