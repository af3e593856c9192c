/*
 * Avalonia user control code-behind whose whole content is defined in its paired XAML.
 */
using Avalonia.Controls;
using IxmeRen.Views.Views.ContactSupport.HelpPages.Templates;
using IxmeRen.Views.Views.ContactSupport.HelpPages.Templates.Base;

namespace IxmeRen.Views.Views.ContactSupport.HelpPages;

public partial class TransferDjLibraryToTraktorHelp : UserControl
{
    public TransferDjLibraryToTraktorHelp()
    {
        // Loads the XAML markup so the declared controls exist after construction.
        InitializeComponent();
    }
}
