/*
 * Code-behind for a user control that adds no behaviour of its own: its constructor only loads the
 * layout defined in the paired markup.
 */
using Avalonia;
using Avalonia.Controls;
using Avalonia.Data;
using Avalonia.Interactivity;
using Avalonia.Layout;
using Avalonia.Markup.Xaml;
using Avalonia.Media;
using Avalonia.Media.Imaging;
using Avalonia.Platform;
using Avalonia.Rendering.SceneGraph;
using Avalonia.Skia;
using Avalonia.Styling;
using Avalonia.Threading;
using IxmeRen.Abstractions;
using IxmeRen.Views.Controls.ServiceSidebar.UserInfoControls;
using IxmeRen.Views.Controls.ServiceSidebar.Utils;
using ReactiveUI;
using Svg.Skia;

namespace IxmeRen.Views.Controls.ServiceSidebar.UserInfoControls;

public partial class YouTubeUserInfoControl : UserControl
{
    public YouTubeUserInfoControl()
    {
        // Loads the paired markup into this control, so its layout and any named child elements
        // exist only after this call.
        InitializeComponent();
    }
}
