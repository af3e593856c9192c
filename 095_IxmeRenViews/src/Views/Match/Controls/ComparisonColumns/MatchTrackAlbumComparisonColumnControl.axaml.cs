/*
 * Code-behind for a user control that builds its content from its XAML markup when constructed.
 */
using Avalonia.Controls;
using Avalonia.Markup.Xaml;

namespace IxmeRen.Views.Views.Match.Controls.ComparisonColumns;

public partial class MatchTrackAlbumComparisonColumnControl : UserControl
{
    public MatchTrackAlbumComparisonColumnControl()
    {
        InitializeComponent();
    }

    private void InitializeComponent()
    {
        AvaloniaXamlLoader.Load(this);
    }
}
