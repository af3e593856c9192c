/*
 * Help page control whose constructor loads its XAML markup through AvaloniaXamlLoader.
 */
using Avalonia;
using Avalonia.Controls;
using Avalonia.Markup.Xaml;
using IxmeRen.Views.Controls;

namespace IxmeRen.Views.Views.ContactSupport.HelpPages;

public class FindLogFilePage : NavigationBackFaqControl
{
    public FindLogFilePage()
    {
        InitializeComponent();
    }

    /// <summary>
    /// Passing false skips loading the markup.
    /// </summary>
    public void InitializeComponent(bool loadXaml = true)
    {
        if (loadXaml)
        {
            AvaloniaXamlLoader.Load(this);
        }
    }
}
