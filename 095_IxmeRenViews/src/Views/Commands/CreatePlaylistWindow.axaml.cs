/*
 * Builds a command window whose content is loaded from its paired XAML during construction.
 */
using Avalonia.Controls;
using Avalonia.Markup.Xaml;
using IxmeRen.Views.Views.Commands.Base;

namespace IxmeRen.Views.Views.Commands;

public class CreatePlaylistWindow : CommandWindowBase
{
    public CreatePlaylistWindow()
    {
        InitializeComponent();
    }

    /// <summary>
    /// With loadXaml false, no markup is loaded and the window stays empty.
    /// </summary>
    public void InitializeComponent(bool loadXaml = true, bool attachDevTools = true)
    {
        if (loadXaml)
        {
            AvaloniaXamlLoader.Load(this);
        }
    }
}
