/*
 * Loads the page's XAML and keeps its header grid, looked up by name, for code use.
 */
using Avalonia.Controls;
using Avalonia.Markup.Xaml;

namespace IxmeRen.Views.Views.Match;

public class MatchPlaylistPage : UserControl
{
    internal Grid HeaderContainer;

    public MatchPlaylistPage()
    {
        InitializeComponent();
    }

    public void InitializeComponent(bool loadXaml = true)
    {
        if (loadXaml)
        {
            AvaloniaXamlLoader.Load(this);
        }

        HeaderContainer = this.FindNameScope()?.Find<Grid>("HeaderContainer");
    }
}
