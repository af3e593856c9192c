/*
 * Avalonia user control that exposes one bindable styled property holding a MediaItemsSearcher, so
 * a parent view can hand a searcher to this preview.
 */
namespace IxmeRen.Views.Views.Commands.Controls;

using Avalonia;
using Avalonia.Controls;
using IxmeRen.ViewModels.Models.SearchModels;

public partial class PlaylistsPreviewControl : UserControl
{
    #region Properties

    /// <summary>
    /// The registration supplies no default value, so the property holds its type's default until
    /// set or bound.
    /// </summary>
    public static readonly StyledProperty<MediaItemsSearcher> PlaylistSearcherProperty =
            AvaloniaProperty.Register<PlaylistsPreviewControl, MediaItemsSearcher>(
                nameof(PlaylistSearcher));

    public MediaItemsSearcher PlaylistSearcher
    {
        get => GetValue(PlaylistSearcherProperty);
        set => SetValue(PlaylistSearcherProperty, value);
    }

    #endregion

    public PlaylistsPreviewControl()
    {
        // Builds the child controls declared in the paired XAML file.
        InitializeComponent();
    }
}
