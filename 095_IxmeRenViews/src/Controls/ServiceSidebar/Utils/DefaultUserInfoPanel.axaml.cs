/*
 * Avalonia user control whose constructor only loads the panel's paired XAML markup.
 */
using Avalonia.Controls;

namespace IxmeRen.Views.Controls.ServiceSidebar.Utils;

public partial class DefaultUserInfoPanel : UserControl
{
    public DefaultUserInfoPanel()
    {
        InitializeComponent();
    }
}
