/*
 * Code-behind that gives an Avalonia control laid out in markup its constructor.
 */
using Avalonia;
using Avalonia.Controls;
using Avalonia.Markup.Xaml;

namespace IxmeRen.Views.Views.Settings.CredentialsSettings
{
    public partial class CredentialsSettingsControl : UserControl
    {
        public CredentialsSettingsControl()
        {
            // Builds the child controls declared in the markup file.
            this.InitializeComponent();
        }
    }
}
