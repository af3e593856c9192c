/*
 * Loads this control's XAML, then looks up its named children InputControl and IpTb by name.
 */
using Avalonia;
using Avalonia.Controls;
using Avalonia.Markup.Xaml;

namespace IxmeRen.Views.Views.Templates.LoginPage.Controls;

public class IpInputControl : UserControl
{
    internal UserControl InputControl;
    internal InputControl IpTb;

    public IpInputControl()
    {
        InitializeComponent();
    }

    /// <summary>
    /// If the name scope or a name is missing, the field stays null.
    /// </summary>
    public void InitializeComponent(bool loadXaml = true)
    {
        if (loadXaml)
            AvaloniaXamlLoader.Load(this);
        InputControl = this.FindNameScope()?.Find<UserControl>("InputControl");
        IpTb = this.FindNameScope()?.Find<InputControl>("IpTb");
    }
}
