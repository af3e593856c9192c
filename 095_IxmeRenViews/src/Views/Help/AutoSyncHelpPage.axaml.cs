/*
 * Help page that derives from NavigationBackFaqControl and builds its content by loading its
 * paired XAML markup when constructed.
 */
using IxmeRen.Abstractions.Localization;
using IxmeRen.Views.Views.ContactSupport.HelpPages.Templates;
using Avalonia;
using Avalonia.Controls;
using Avalonia.Data;
using Avalonia.Layout;
using Avalonia.ReactiveUI;
using Avalonia.Markup.Xaml;
using Avalonia.Styling;
using IxmeRen.Views.Controls;
using ReactiveUI;
using Avalonia.Markup.Xaml.Styling;
using Avalonia.Media;

namespace IxmeRen.Views.Views.Help;

public class AutoSyncHelpPage : NavigationBackFaqControl
{
    public AutoSyncHelpPage()
    {
        InitializeComponent();
    }

    
    /// <summary>
    /// With loadXaml false, markup loading is skipped; the constructor relies on the default true.
    /// </summary>
    public void InitializeComponent(bool loadXaml = true)
    {
        if (loadXaml)
        {
            AvaloniaXamlLoader.Load(this);
        }
    }
}
