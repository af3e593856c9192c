/*
 * Code-behind for an Avalonia user control that adds no behaviour beyond loading its markup.
 */
using Avalonia.Controls;
using IxmeRen.Views.Views.ContactSupport.HelpPages.Templates;
using IxmeRen.Views.Views.ContactSupport.HelpPages.Templates.Base;

namespace IxmeRen.Views.Views.ContactSupport.HelpPages;

public partial class TransferDjLibraryToRekordboxHelp : UserControl
{
    public TransferDjLibraryToRekordboxHelp()
    {
        // Builds the child controls declared in the paired XAML file.
        InitializeComponent();
    }
}
