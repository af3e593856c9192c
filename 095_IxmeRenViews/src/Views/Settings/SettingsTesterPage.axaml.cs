/*
 * Avalonia user control whose constructor loads its companion XAML markup.
 */
using Avalonia.Controls;
using Avalonia.Markup.Xaml;

namespace IxmeRen.Views.Views.Settings;

public partial class SettingsTesterPage : UserControl
{
    public SettingsTesterPage()
    {
        this.InitializeComponent();
    }

    /// <summary>
    /// Passing false skips the XAML load, so none of the markup-declared content is created.
    /// </summary>
    public void InitializeComponent(bool loadXaml = true)
    {
        if (loadXaml)
            AvaloniaXamlLoader.Load(this);
    }
}
