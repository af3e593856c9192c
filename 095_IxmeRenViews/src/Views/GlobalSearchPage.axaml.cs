/*
 * Avalonia user control whose constructor loads its markup through AvaloniaXamlLoader.
 */
using Avalonia.Controls;
using Avalonia.Markup.Xaml;

namespace IxmeRen.Views.Views;

public class GlobalSearchPage : UserControl
{
    public GlobalSearchPage()
    {
        this.InitializeComponent();
    }

    /// <summary>
    /// Passing false skips loading the markup entirely.
    /// </summary>
    public void InitializeComponent(bool loadXaml = true)
    {
        if (loadXaml)
        {
            AvaloniaXamlLoader.Load(this);
        }
    }
}
