/*
 * Code-behind that builds a user control by loading its paired Avalonia XAML markup on
 * construction.
 */
#nullable enable
using Avalonia;
using Avalonia.Controls;
using Avalonia.Markup.Xaml;

namespace IxmeRen.Views.Controls.DropDownButton.Controls;

public partial class DotsMenuDropDownButton : UserControl
{
    public DotsMenuDropDownButton()
    {
        InitializeComponent();
    }

    /// <summary>
    /// Applies the XAML to this instance, so its content exists only after this call.
    /// </summary>
    private void InitializeComponent()
    {
        AvaloniaXamlLoader.Load(this);
    }
}
