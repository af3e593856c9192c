/*
 * Code-behind for a user control whose content is defined entirely by its paired XAML.
 */
namespace IxmeRen.Views.Views.TracksDecoratedPages;

using Avalonia.Controls;
using Avalonia.Markup.Xaml;
using IxmeRen.Views.Controls.ServiceSidebar.ConcreteServiceSidebars;
using IxmeRen.Views.Views.Templates;

public class PlexTrackDecoratedPage : UserControl {
    public PlexTrackDecoratedPage() {
        InitializeComponent();
    }

    /// <summary>
    /// With loadXaml false the markup is skipped, leaving the control without content.
    /// </summary>
    public void InitializeComponent(bool loadXaml = true) {
        if (loadXaml) {
            AvaloniaXamlLoader.Load(this);
        }
    }
}
