/*
 * Avalonia view whose constructor loads its matching XAML markup through InitializeComponent.
 */
namespace IxmeRen.Views.Views;

public class HowToLoginIntoShazamHelpPage : IxmeRen.Views.Controls.NavigationBackFaqControl
{
    public HowToLoginIntoShazamHelpPage() => this.InitializeComponent(true);
    /// <summary>
    /// With false, no XAML is loaded and the markup-defined content is never built.
    /// </summary>
    public void InitializeComponent(bool loadXaml = true)
    {
        if (loadXaml)
            Avalonia.Markup.Xaml.AvaloniaXamlLoader.Load(this);
    }
}
