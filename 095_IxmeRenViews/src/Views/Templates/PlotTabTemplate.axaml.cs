/*
 * User control whose code only loads its XAML markup when it is constructed, with no state or
 * logic of its own.
 */
using Avalonia.Controls;
using Avalonia.Markup.Xaml;

// ReSharper disable once CheckNamespace

namespace IxmeRen.Views.Views.Templates;

public class PlotTabTemplate : UserControl
{
    public PlotTabTemplate()
    {
        InitializeComponent(true);
    }

    public void InitializeComponent(bool loadXaml = true)
    {
        if (loadXaml)
        {
            AvaloniaXamlLoader.Load(this);
        }
    }
}
