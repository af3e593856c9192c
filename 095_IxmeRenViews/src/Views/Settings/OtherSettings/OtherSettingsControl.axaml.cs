/*
 * Avalonia user control whose constructor only builds the layout declared in its markup.
 */
using Avalonia.Controls;

namespace IxmeRen.Views.Views.Settings.OtherSettings;

public partial class OtherSettingsControl : UserControl
{
    public OtherSettingsControl()
    {
        InitializeComponent();
    }
}
