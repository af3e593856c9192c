/*
 * Radio button that unchecks when clicked again, keeping stock RadioButton styling.
 */
using Avalonia.Controls;

namespace IxmeRen.Views.Controls.RadioButton;

public class OptionalRadioButton : Avalonia.Controls.RadioButton
{
    protected override Type StyleKeyOverride => typeof(Avalonia.Controls.RadioButton);

    protected override void Toggle()
    {
        // Null stays null, since negating a null bool? yields null.
        IsChecked = IsChecked switch
        {
            true => false,
            _ => !IsChecked
        };
    }
}
