/*
 * Code-behind for a user control that loads its XAML markup when constructed.
 */
using Avalonia;
using Avalonia.Controls;
using Avalonia.Markup.Xaml;
using Avalonia.Styling;

namespace IxmeRen.Views.Views.Match.Controls;

public class MatchTrackHeadersControl : UserControl
{
    public MatchTrackHeadersControl()
    {
        this.InitializeComponent();
    }

    /// <summary>
    /// Passing false skips loading the markup.
    /// </summary>
    public void InitializeComponent(bool loadXaml = true)
    {
        if (loadXaml)
        {
            AvaloniaXamlLoader.Load(this);
        }
    }
}
