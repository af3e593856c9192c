/*
 * Help view code-behind whose constructor loads its XAML markup through Avalonia's runtime loader.
 */
using Avalonia;
using Avalonia.Controls;
using Avalonia.Markup.Xaml;

namespace IxmeRen.Views.Views.Help;

public partial class AppleMusicHelpPage : UserControl {

    public AppleMusicHelpPage () {
        InitializeComponent();
    }

    public void InitializeComponent (bool loadXaml = true) {
        // When false, loading is skipped and the control stays without its markup content.
        if(loadXaml)
            AvaloniaXamlLoader.Load(this);
    }
}
