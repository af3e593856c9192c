/*
 * Account panel whose layout comes wholly from its XAML; the constructor only loads that markup,
 * and passing false to InitializeComponent skips loading.
 */
using Avalonia;
using Avalonia.Controls;
using Avalonia.Layout;
using Avalonia.Markup.Xaml;
using IxmeRen.Abstractions.Localization;
using IxmeRen.Views.Controls.AccountControls;

namespace IxmeRen.Views.Controls.ServiceSidebar.Utils;

public class DefaultAccountsPanel : UserControl
{
    public DefaultAccountsPanel()
    {
        InitializeComponent();
    }

    public void InitializeComponent(bool loadXaml = true)
    {
        if (loadXaml) AvaloniaXamlLoader.Load(this);
    }
}
