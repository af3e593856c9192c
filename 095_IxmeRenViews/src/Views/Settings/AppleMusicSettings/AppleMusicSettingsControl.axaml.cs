/*
 * Avalonia user control that loads its XAML markup when constructed, then looks up the combo box
 * named "storefrontComboBox" and keeps it in a field.
 */
using Avalonia.Controls;
using Avalonia.Markup.Xaml;
using Avalonia.Media;
using Avalonia.Layout;
using Avalonia;
using Avalonia.Input;
using Avalonia.VisualTree;
using Avalonia.Controls.Primitives;
using Avalonia.Markup.Xaml.Templates;
using IxmeRen.Abstractions.Localization;
using IxmeRen.ViewModels.Services.Settings.SettingsTabs;

namespace IxmeRen.Views.Views.Settings.AppleMusicSettings;

public class AppleMusicSettingsControl : UserControl
{
    /// <summary>
    /// Stays null if no name scope is found for the control.
    /// </summary>
    internal ComboBox storefrontComboBox;
    public AppleMusicSettingsControl()
    {
        InitializeComponent();
    }
    /// <summary>
    /// Passing false skips loading the markup but still runs the lookup.
    /// </summary>
    public void InitializeComponent(bool loadXaml = true)
    {
        if (loadXaml)
        {
            AvaloniaXamlLoader.Load(this);
        }

        storefrontComboBox = this.FindNameScope()?.Find<ComboBox>("storefrontComboBox");
    }
}
