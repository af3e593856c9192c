/*
 * Avalonia user control whose constructor builds its content from the paired markup file, adding
 * no logic of its own.
 */
using Avalonia;
using Avalonia.Controls;
using Avalonia.Controls.Primitives;
using Avalonia.Markup.Xaml;
using IxmeRen.Abstractions.Localization;
using IxmeRen.Views.Controls.DropDownButton.Controls.MenuControls;
using IxmeRen.Views.Views.Templates;

namespace IxmeRen.Views.Controls.DropDownButton.Controls;

public class UserMenuDropDownButton : UserControl
{
    public UserMenuDropDownButton()
    {
        InitializeComponent();
    }

    /// <summary>
    /// Loads the matching axaml into this instance, so nothing should touch child controls before
    /// it runs.
    /// </summary>
    private void InitializeComponent()
    {
        AvaloniaXamlLoader.Load(this);
    }
}
