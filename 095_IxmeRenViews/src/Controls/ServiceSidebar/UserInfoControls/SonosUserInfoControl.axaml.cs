/*
 * Avalonia user control code-behind; its constructor just builds the layout declared in XAML.
 */
using Avalonia.Controls;
using IxmeRen.Lib.Sonos.Models.UPnP.Bodies.Response;

namespace IxmeRen.Views.Controls.ServiceSidebar.UserInfoControls;

public partial class SonosUserInfoControl : UserControl
{
    public SonosUserInfoControl()
    {
        InitializeComponent();
    }
}
