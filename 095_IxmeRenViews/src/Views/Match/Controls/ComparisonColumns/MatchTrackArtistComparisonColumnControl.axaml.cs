/*
 * Code-behind for a user control; constructing it loads its XAML markup and applies it to this
 * instance.
 */
using Avalonia.Controls;
using Avalonia.Markup.Xaml;

namespace IxmeRen.Views.Views.Match.Controls.ComparisonColumns;

public partial class MatchTrackArtistComparisonColumnControl : UserControl
{
    public MatchTrackArtistComparisonColumnControl()
    {
        InitializeComponent();
    }

    private void InitializeComponent()
    {
        AvaloniaXamlLoader.Load(this);
    }
}
