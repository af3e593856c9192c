/*
 * Loads the cache settings panel from markup, then wires its clear button to the settings tab's
 * clear command and to emptying the shared image cache.
 */
using Avalonia.Controls;
using Avalonia.Markup.Xaml;
using IxmeRen.ViewModels.Services.Settings;
using IxmeRen.Views.Controls;

namespace IxmeRen.Views.Views.Settings.CacheSettings;

public class CacheSettingsControl : UserControl
{
    internal Button ClearCacheButton;

    public CacheSettingsControl()
    {
        // Must run before the wiring below, because ClearCacheButton is only assigned here.
        InitializeComponent();

        ClearCacheButton.Command = SettingsViewModel.CacheSettingsTab.ClearCacheCommand;
        // The images' list in memory goes with their files.
        ClearCacheButton.Click += (_, _) => AsyncImage.ImageCache?.Clear();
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
