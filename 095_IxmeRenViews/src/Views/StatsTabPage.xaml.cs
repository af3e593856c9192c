/*
 * Avalonia user control that loads its XAML markup when constructed; passing false for loadXaml
 * skips the load.
 */
using Avalonia.Controls;
using Avalonia.Markup.Xaml;

namespace IxmeRen.Views.Views;
public class StatsTabPage : UserControl
{
    public StatsTabPage()
    {
        InitializeComponent();
    }

    public void InitializeComponent(bool loadXaml = true)
    {
        if (loadXaml)
        {
            AvaloniaXamlLoader.Load(this);
        }
    }
}
