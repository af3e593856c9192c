/*
 * Avalonia user control that only loads its markup-defined layout when constructed.
 */
using Avalonia.Controls;
using Avalonia.Markup.Xaml;

namespace IxmeRen.Views.Views.Match;

public partial class MatchTrackPage : UserControl
{
    public MatchTrackPage()
    {
        InitializeComponent();
    }
}
