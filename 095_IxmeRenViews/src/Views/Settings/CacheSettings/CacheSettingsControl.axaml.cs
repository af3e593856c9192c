using Avalonia.Controls;
using Avalonia.Markup.Xaml;
using IxmeRen.ViewModels.Services.Settings;

namespace IxmeRen.Views.Views.Settings.CacheSettings;

public class CacheSettingsControl : UserControl
{
    internal Button ClearCacheButton;

    public CacheSettingsControl()
    {
        InitializeComponent();

        // Must follow InitializeComponent, which assigns ClearCacheButton; before that the field
        // is null.
        ClearCacheButton.Command = SettingsViewModel.CacheSettingsTab.ClearCacheCommand;
    }

    public void InitializeComponent(bool loadXaml = true)
    {
        if (loadXaml)
        {
            AvaloniaXamlLoader.Load(this);
        }

        ClearCacheButton = this.FindControl<Button>("ClearCacheButton");
    }
}
