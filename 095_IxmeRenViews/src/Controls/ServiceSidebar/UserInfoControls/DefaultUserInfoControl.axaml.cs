/*
 * Avalonia user control whose only code-behind work is loading its paired markup.
 */
using Avalonia.Controls;

namespace IxmeRen.Views.Controls.ServiceSidebar.UserInfoControls;

public partial class DefaultUserInfoControl : UserControl
{
    public DefaultUserInfoControl()
    {
        InitializeComponent();
    }
}
