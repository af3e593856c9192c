/*
 * Code-behind for a help page built on the back-navigating FAQ control base.
 */
using IxmeRen.Abstractions.Localization;
using IxmeRen.Views.Controls;
using IxmeRen.Views.Views.ContactSupport.HelpPages.Templates;

namespace IxmeRen.Views.Views.Help;

public partial class MatchHelpPage : NavigationBackFaqControl
{
    public MatchHelpPage()
    {
        // Loads the paired AXAML layout, without which the page has no content.
        InitializeComponent();
    }
}
