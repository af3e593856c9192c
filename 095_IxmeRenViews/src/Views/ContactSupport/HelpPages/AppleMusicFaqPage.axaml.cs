/*
 * Avalonia view that loads its XAML markup into itself when constructed, deriving from
 * NavigationBackFaqControl.
 */
namespace IxmeRen.Views.Views.ContactSupport.HelpPages;

using Avalonia;
using Avalonia.Controls;
using Avalonia.Markup.Xaml;
using IxmeRen.Views.Controls;

public partial class AppleMusicFaqPage : NavigationBackFaqControl
{
    public AppleMusicFaqPage()
    {
        this.InitializeComponent();
    }

    /// <summary>
    /// Passing false skips AvaloniaXamlLoader, so the page gets none of its markup-defined content.
    /// </summary>
    public void InitializeComponent(bool loadXaml = true)
    {
        if (loadXaml)
        {
            global::Avalonia.Markup.Xaml.AvaloniaXamlLoader.Load(this);
        }
    }
}
