/*
 * Code-behind for a command window that loads its XAML, then caches the Grid named
 * commandStackPanel.
 */
using Avalonia.Controls;
using Avalonia.Input;
using Avalonia.Markup.Xaml;
using IxmeRen.Views.Views.Commands.Base;

namespace IxmeRen.Views.Views.Commands.ExportAsFile;

public class ExportTracksChooseWindow : CommandWindowBase
{
    internal Grid           commandStackPanel;

    public ExportTracksChooseWindow()
    {
        InitializeComponent();
    }

    public void InitializeComponent(bool loadXaml = true, bool attachDevTools = true)
    {
        if (loadXaml)
        {
            AvaloniaXamlLoader.Load(this);
        }
        commandStackPanel = this.FindNameScope()?.Find<Grid>("commandStackPanel");
    }
}
