/*
 * Builds a command window whose constructor loads its Avalonia XAML markup; everything else comes
 * from CommandWindowBase.
 */
using Avalonia;
using Avalonia.Controls;
using Avalonia.Markup.Xaml;
using IxmeRen.ViewModels.Services.CommandBuilders.Interfaces;
using IxmeRen.ViewModels.ViewModels.Commands;
using IxmeRen.Views.Views.Commands.Base;

namespace IxmeRen.Views.Views.Commands;

public class CreateSmartPlaylistWindow : CommandWindowBase
{
    public CreateSmartPlaylistWindow()
    {
        InitializeComponent();
    }

    public void InitializeComponent(bool loadXaml = true, bool attachDevTools = true)
    {
        if (loadXaml)
            AvaloniaXamlLoader.Load(this);
    }
}
