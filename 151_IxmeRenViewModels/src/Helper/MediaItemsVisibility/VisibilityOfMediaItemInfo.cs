/*
 * Holds one switch per media item column, and the lists bound to it show or hide each column as
 * its switch changes. Album, duration, image and track count start shown, while genre, plays, year
 * and fan count start hidden.
 */
using ReactiveUI;

namespace IxmeRen.ViewModels.Helper.MediaItemsVisibility;

/// <summary>
/// Which columns a list of media items shows; a service that has no value for a column hides it.
/// </summary>
public class VisibilityOfMediaItemInfo : ReactiveObject
{
    private bool _isAlbumVisible = true;
    private bool _isDurationVisible = true;
    private bool _isGenreVisible;
    private bool _isImageVisible = true;
    private bool _isPlaysVisible;
    private bool _isYearVisible;
    private bool _isTracksCountVisible = true;
    private bool _isFansCountVisible;

    /// <summary>
    /// Each setter raises a change notification only when the new value differs from the stored
    /// one, so setting the same value again notifies nobody.
    /// </summary>
    public bool IsAlbumVisible { get => _isAlbumVisible; set => this.RaiseAndSetIfChanged(ref _isAlbumVisible, value); }
    public bool IsDurationVisible { get => _isDurationVisible; set => this.RaiseAndSetIfChanged(ref _isDurationVisible, value); }
    public bool IsGenreVisible { get => _isGenreVisible; set => this.RaiseAndSetIfChanged(ref _isGenreVisible, value); }
    public bool IsImageVisible { get => _isImageVisible; set => this.RaiseAndSetIfChanged(ref _isImageVisible, value); }
    public bool IsPlaysVisible { get => _isPlaysVisible; set => this.RaiseAndSetIfChanged(ref _isPlaysVisible, value); }
    public bool IsYearVisible { get => _isYearVisible; set => this.RaiseAndSetIfChanged(ref _isYearVisible, value); }
    public bool IsTracksCountVisible { get => _isTracksCountVisible; set => this.RaiseAndSetIfChanged(ref _isTracksCountVisible, value); }
    public bool IsFansCountVisible { get => _isFansCountVisible; set => this.RaiseAndSetIfChanged(ref _isFansCountVisible, value); }

    /// <summary>
    /// Playlists show their images and status.
    /// </summary>
    public bool ShowImages => IsImageVisible;
    /// <summary>
    /// A plain auto-property, starting true: changing it raises no change notification, unlike the
    /// column switches above.
    /// </summary>
    public bool ShowStatus { get; set; } = true;
}
