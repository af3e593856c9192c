/*
 * Help page control whose constructor loads its XAML markup through AvaloniaXamlLoader.
 */
using Avalonia;
using Avalonia.Controls;
using Avalonia.Markup.Xaml;
using Avalonia.Threading;
using IxmeRen.Views.Controls;

namespace IxmeRen.Views.Views.ContactSupport.HelpPages;

public class FullVersionPage : NavigationBackFaqControl
{
    public FullVersionPage()
    {
        InitializeComponent();
    }

    /// <summary>
    /// With loadXaml false, the XAML-defined content is never loaded.
    /// </summary>
    public void InitializeComponent(bool loadXaml = true)
    {
        if (loadXaml)
        {
            AvaloniaXamlLoader.Load(this);
        }
    }
}
