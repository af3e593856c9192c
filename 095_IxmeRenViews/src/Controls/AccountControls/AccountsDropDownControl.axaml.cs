/*
 * Avalonia user control that loads its markup when constructed, exposes a styleable DropDownClass
 * string property, and caches a named child control from its name scope.
 */
using Avalonia;
using Avalonia.Controls;
using Avalonia.Markup.Xaml;

namespace IxmeRen.Views.Controls.AccountControls;

public class AccountsDropDownControl : UserControl
{
    public static readonly StyledProperty<string> DropDownClassProperty =
        AvaloniaProperty.Register<AccountsDropDownControl, string>(nameof(DropDownClass));


    public string DropDownClass
    {
        get => GetValue(DropDownClassProperty);
        set => SetValue(DropDownClassProperty, value);
    }

    public AccountsDropDownControl()
    {
        InitializeComponent();
    }

    #region !Выгружать в исполняемые при компиляции!

    //Выгружать в исполняемые при компиляции
    internal UserControl AccountDropDownRootControl;

    /// <summary>
    /// With loadXaml false nothing is loaded, and the field ends up null when no name scope or
    /// matching name exists.
    /// </summary>
    public void InitializeComponent(bool loadXaml = true)
    {
        if (loadXaml)
        {
            AvaloniaXamlLoader.Load(this);
        }

        AccountDropDownRootControl = this.FindNameScope()?.Find<UserControl>("AccountDropDownRootControl");
    }

    #endregion
}
