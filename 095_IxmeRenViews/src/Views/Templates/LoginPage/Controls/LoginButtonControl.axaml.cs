/*
 * Loads the login button's XAML and looks up its named children by name.
 */
using Avalonia;
using Avalonia.Controls;
using Avalonia.Interactivity;
using Avalonia.Markup.Xaml;

namespace IxmeRen.Views.Views.Templates.LoginPage.Controls;

public class LoginButtonControl : UserControl
{
    internal UserControl InputControl;
    /// <summary>
    /// AuthServiceFormControlBase subscribes its login handler here, so this must not be null by
    /// then.
    /// </summary>
    internal Button LoginButton;

    public LoginButtonControl()
    {
        InitializeComponent();
    }

    public void InitializeComponent(bool loadXaml = true)
    {
        if (loadXaml)
            AvaloniaXamlLoader.Load(this);
        InputControl = this.FindNameScope()?.Find<UserControl>("InputControl");
        LoginButton = this.FindNameScope()?.Find<Button>("LoginButton");
    }
}
