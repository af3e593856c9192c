/*
 * Avalonia window whose only code loads its XAML layout.
 */
using Avalonia.Controls;

namespace IxmeRen.Views.Views.Match;

public partial class MatchSearchTrackWindow : Window
{
    /// <summary>
    /// The window's controls exist only after InitializeComponent runs.
    /// </summary>
    public MatchSearchTrackWindow()
        => InitializeComponent();
}
