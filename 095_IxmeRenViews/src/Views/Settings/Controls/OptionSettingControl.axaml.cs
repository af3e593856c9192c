/*
 * Code-behind for a settings user control; its constructor only loads the control's markup through
 * InitializeComponent.
 */
using Avalonia.Data;
using Avalonia.Styling;

namespace IxmeRen.Views.Views.Settings.Controls;

using Avalonia.Controls;
using Avalonia;
using Avalonia.Controls.Primitives;
using Avalonia.Markup.Xaml;

public partial class OptionSettingControl : UserControl
{
    public OptionSettingControl()
    {
        InitializeComponent();
    }
}
