using IxmeRen.ViewModels.ViewModels.CommonViewModels;

namespace IxmeRen.ViewModels.ViewModels.TransferResult;

/// <summary>
/// The artist of a track in the export configurator.
/// </summary>
public class ExportTrackArtist
{
    public ExportTrackArtist(string name)
    {
        Name = name;
    }

    public string Name { get; }
}

/// <summary>
/// One track of the transfer result, ticked when it goes into the export.
/// </summary>
public class ExportTrackViewModel : ViewModelBase
{
    private bool _isSelected = true;

    public ExportTrackViewModel(string title, string artist)
    {
        Title = title ?? string.Empty;
        Artist = new ExportTrackArtist(artist ?? string.Empty);
    }

    public ExportTrackViewModel(TrackResultViewModel track) : this(track.Title, track.Artist)
    {
        Track = track;
    }

    /// <summary>
    /// The result's track that the export writes.
    /// </summary>
    public TrackResultViewModel Track { get; }

    public string Title { get; }

    public ExportTrackArtist Artist { get; }

    public bool IsSelected
    {
        get => _isSelected;
        set => SetProperty(ref _isSelected, value);
    }
}
