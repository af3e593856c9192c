/*
 * Avalonia user control whose constructor loads its associated XAML markup when created.
 */
using Avalonia.Controls;
using Avalonia.Markup.Xaml;

namespace IxmeRen.Views.Views.Settings;

public class SettingsTesterTrackPage : UserControl
{
    public SettingsTesterTrackPage()
    {
        this.InitializeComponent(true);
    }

    /// <summary>
    /// Passing false skips the XAML load, so the markup-defined content is never built.
    /// </summary>
    public void InitializeComponent(bool loadXaml = true)
    {
        if (loadXaml)
        {
            AvaloniaXamlLoader.Load(this);
        }
    }
}
