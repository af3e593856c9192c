/*
 * User control whose visual content comes entirely from its XAML markup, loaded once during
 * construction.
 */
using Avalonia.Controls;
using Avalonia.Markup.Xaml;
using Avalonia.Platform.Storage;
using Avalonia.Threading;
using Avalonia.VisualTree;
using DynamicData;
using DynamicData.Kernel;

namespace IxmeRen.Views.Controls.AutosyncControls.MySyncs;

public partial class SyncsTable : UserControl
{
    public SyncsTable()
    {
        InitializeComponent();
    }

    

    /// <summary>
    /// Builds this instance's content by parsing its paired XAML at runtime.
    /// </summary>
    private void InitializeComponent()
    {
        AvaloniaXamlLoader.Load(this);
    }
}
