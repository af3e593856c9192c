/*
 * Avalonia user control whose constructor loads its paired XAML markup to build the help page.
 */
using Avalonia;
using Avalonia.Controls;
using Avalonia.Markup.Xaml;
using IxmeRen.Abstractions.Localization;
using IxmeRen.Views.Controls;
using IxmeRen.Views.Views.ContactSupport.HelpPages.Templates;

namespace IxmeRen.Views.Views.Help;

public class ShazamHelpPage : UserControl
{
    public ShazamHelpPage()
    {
        this.InitializeComponent();
    }

    public void InitializeComponent(bool loadXaml = true)
    {
        if (loadXaml)
        {
            AvaloniaXamlLoader.Load(this);
        }
    }
}
