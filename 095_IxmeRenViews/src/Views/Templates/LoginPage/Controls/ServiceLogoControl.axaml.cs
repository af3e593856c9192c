/*
 * Loads the logo's XAML markup and looks up no named children.
 */
using Avalonia;
using Avalonia.Controls;
using Avalonia.Markup.Xaml;
using Avalonia.Styling;

namespace IxmeRen.Views.Views.Templates.LoginPage.Controls;

public class ServiceLogoControl : UserControl
{
    public ServiceLogoControl()
    {
        InitializeComponent();
    }

    /// <summary>
    /// Passing false skips loading, leaving the control without its XAML content.
    /// </summary>
    public void InitializeComponent(bool loadXaml = true)
    {
        if (loadXaml)
            AvaloniaXamlLoader.Load(this);
    }
}
