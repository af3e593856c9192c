/*
 * Command window derived from CommandWindowBase whose constructor only loads its paired XAML
 * markup.
 */
using Avalonia;
using Avalonia.Controls;
using Avalonia.Markup.Xaml;
using IxmeRen.Views.Views.Commands.Base;

namespace IxmeRen.Views.Views.Commands;

public class TrackLyricsWindow : CommandWindowBase
{
    public TrackLyricsWindow()
    {
        InitializeComponent();
    }

    public void InitializeComponent(bool loadXaml = true, bool attachDevTools = true)
    {
        if (loadXaml)
        {
            AvaloniaXamlLoader.Load(this);
        }
    }
}
