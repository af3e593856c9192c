/*
 * Code-behind for a user control that loads its declared markup through the Avalonia XAML loader
 * when constructed.
 */
using Avalonia.Controls;
using Avalonia.Data;
using Avalonia.Markup.Xaml;
using Avalonia.Xaml.Interactions.Core;

namespace IxmeRen.Views.Controls;

public class FavouriteButton : UserControl
{
    public FavouriteButton()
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
