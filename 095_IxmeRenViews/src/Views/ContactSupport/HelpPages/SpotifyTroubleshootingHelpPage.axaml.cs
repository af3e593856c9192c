/*
 * Help page whose constructor loads its paired XAML markup onto itself through AvaloniaXamlLoader.
 */
using Avalonia.Markup.Xaml;
using IxmeRen.Views.Controls;

namespace IxmeRen.Views.Views.ContactSupport.HelpPages;

public class SpotifyTroubleshootingHelpPage : NavigationBackFaqControl
{
    private void InitializeComponent()
    {
        AvaloniaXamlLoader.Load(this);
    }

    public SpotifyTroubleshootingHelpPage()
    {
        // Loads the markup so its declared content exists once construction finishes.
        InitializeComponent();
    }
}
