/*
 * Help page view whose constructor loads its Avalonia XAML markup into itself.
 */
using Avalonia.Controls;
using Avalonia.Markup.Xaml;

namespace IxmeRen.Views.Views.ContactSupport.HelpPages;

public class AmazonPrimeHelpPage : IxmeRen.Views.Controls.NavigationBackFaqControl
{
    public AmazonPrimeHelpPage()
    {
        this.InitializeComponent(true);
    }

    public void InitializeComponent(bool loadXaml = true)
    {
        if (loadXaml) {
            global::Avalonia.Markup.Xaml.AvaloniaXamlLoader.Load(this);
        }
    }
}
