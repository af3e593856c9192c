/*
 * A plain user control whose visual tree comes from its XAML on construction.
 */
namespace IxmeRen.Views.Views.TracksDecoratedPages;

using Avalonia.Controls;
using Avalonia.Markup.Xaml;
using IxmeRen.Views.Controls.ServiceSidebar.ConcreteServiceSidebars;
using IxmeRen.Views.Views.Templates;

public class TracksDecoratedPage : UserControl {
    public TracksDecoratedPage() {
        InitializeComponent();
    }

    /// <summary>
    /// Passing false skips AvaloniaXamlLoader, so nothing from the markup is built.
    /// </summary>
    public void InitializeComponent(bool loadXaml = true) {
        if (loadXaml) {
            AvaloniaXamlLoader.Load(this);
        }
    }
}
