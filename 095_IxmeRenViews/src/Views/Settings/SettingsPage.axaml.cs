/*
 * Loads the settings page XAML, then looks up the tabsList list box by name.
 */
using Avalonia.Markup.Xaml;
using Avalonia.Controls;

namespace IxmeRen.Views.Views.Settings;

public class SettingsPage : UserControl
{
    internal ListBox tabsList;

    public SettingsPage()
    {
        this.InitializeComponent();
    }

    public void InitializeComponent(bool loadXaml = true)
    {
        if (loadXaml)
        {
            AvaloniaXamlLoader.Load(this);
        }

        tabsList = this.FindNameScope()?.Find<ListBox>("tabsList");
    }
}
