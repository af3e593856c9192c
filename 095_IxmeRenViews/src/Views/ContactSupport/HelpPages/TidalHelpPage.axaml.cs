/*
 * Code-behind for a page deriving from NavigationBackFaqControl, with its content defined in
 * markup.
 */
using Avalonia;
using Avalonia.Controls;
using Avalonia.Markup.Xaml;

using IxmeRen.Views.Controls;
using IxmeRen.Views.Views.ContactSupport.HelpPages.Templates;

namespace IxmeRen.Views.Views.ContactSupport.HelpPages;

public partial class TidalHelpPage : NavigationBackFaqControl
{
    public TidalHelpPage()
    {
        // Loads the paired .axaml markup; controls declared there exist only after this call.
        InitializeComponent();
    }
}
