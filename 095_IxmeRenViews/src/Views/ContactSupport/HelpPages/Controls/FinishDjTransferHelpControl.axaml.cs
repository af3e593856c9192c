/*
 * Help page control whose content is defined entirely in its paired XAML markup, loaded when
 * constructed.
 */
using Avalonia.Controls;
using Avalonia.Markup.Xaml;
using IxmeRen.Abstractions.Localization;

namespace IxmeRen.Views.Views.ContactSupport.HelpPages.Controls;

public class FinishDjTransferHelpControl : UserControl
{
    public FinishDjTransferHelpControl()
    {
        InitializeComponent();
    }

    public void InitializeComponent(bool loadXaml = true)
    {
        if (loadXaml)
        {
            AvaloniaXamlLoader.Load(this);
        }
    }
}
