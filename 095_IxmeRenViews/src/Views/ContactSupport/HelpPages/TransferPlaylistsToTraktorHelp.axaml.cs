/*
 * Avalonia user control whose code-behind only builds its paired XAML layout when constructed.
 */
using IxmeRen.Views.Views.ContactSupport.HelpPages.Templates.Base;
using IxmeRen.Views.Views.ContactSupport.HelpPages.Templates;
using Avalonia;
using Avalonia.Controls;
using Avalonia.Markup.Xaml;
using IxmeRen.Abstractions.Localization;
using IxmeRen.Views.Controls;

namespace IxmeRen.Views.Views.ContactSupport.HelpPages;

public partial class  TransferPlaylistsToTraktorHelp : UserControl
{
    public TransferPlaylistsToTraktorHelp()
    {
        // Generated loader for the XAML markup; without this call the control shows none of its
        // declared content.
        this.InitializeComponent();
    }
}
