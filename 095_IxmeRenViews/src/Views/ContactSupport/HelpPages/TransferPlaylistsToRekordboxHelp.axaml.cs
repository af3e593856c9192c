/*
 * Avalonia help-page control whose constructor builds its content by loading the paired XAML
 * markup.
 */
using Avalonia;
using Avalonia.Controls;
using Avalonia.Markup.Xaml;
using Avalonia.Styling;
using IxmeRen.Views.Views.ContactSupport.HelpPages.Templates;
using IxmeRen.Views.Views.ContactSupport.HelpPages.Templates.Base;

namespace IxmeRen.Views.Views.ContactSupport.HelpPages
{
    public class TransferPlaylistsToRekordboxHelp : UserControl
    {
        public TransferPlaylistsToRekordboxHelp()
        {
            // Without this load call the control would have no child elements.
            InitializeComponent();
        }

        private void InitializeComponent()
        {
            AvaloniaXamlLoader.Load(this);
        }
    }
}
