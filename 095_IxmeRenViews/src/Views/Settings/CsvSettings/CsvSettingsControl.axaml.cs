/*
 * Code-behind that only loads this Avalonia control's markup-defined layout.
 */
using Avalonia;
using Avalonia.Controls;
using Avalonia.Markup.Xaml;

namespace IxmeRen.Views.Views.Settings.CsvSettings
{
    public partial class CsvSettingsControl : UserControl
    {
        public CsvSettingsControl()
        {
            // Creates the content declared in the markup.
            this.InitializeComponent();
        }
    }
}
