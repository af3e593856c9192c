/*
 * Avalonia user control whose constructor loads its XAML markup.
 */
using Avalonia.Controls;
using Avalonia.Markup.Xaml;

namespace IxmeRen.Views.Controls.ServiceSidebar.UserInfoControls;

public class PlexUserInfoControl : UserControl
{
    public PlexUserInfoControl()
    {
        InitializeComponent();
    }

    /// <summary>
    /// Passing false skips AvaloniaXamlLoader, so no markup gets loaded.
    /// </summary>
    public void InitializeComponent(bool loadXaml = true)
    {
        if (loadXaml)
        {
            AvaloniaXamlLoader.Load(this);
        }
    }
}
