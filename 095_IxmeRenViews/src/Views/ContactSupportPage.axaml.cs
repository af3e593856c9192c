/*
 * Avalonia user control that loads its XAML markup, then looks up two named elements.
 */
using Avalonia.Controls;
using Avalonia.Markup.Xaml;

namespace IxmeRen.Views.Views;

public class ContactSupportPage : UserControl
{
    internal UserControl usrControl;
    internal TextBlock Tip;

    public ContactSupportPage()
    {
        InitializeComponent();
    }

    /// <summary>
    /// Passing false skips loading the markup; if no name scope exists, both fields stay null.
    /// </summary>
    public void InitializeComponent(bool loadXaml = true)
    {
        if (loadXaml)
        {
            AvaloniaXamlLoader.Load(this);
        }

        usrControl = this.FindNameScope()?.Find<UserControl>("usrControl");
        Tip = this.FindNameScope()?.Find<TextBlock>("Tip");
    }
}
