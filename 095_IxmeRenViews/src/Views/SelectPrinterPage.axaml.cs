using Avalonia.Controls;
using Avalonia.Markup.Xaml;

namespace IxmeRen.Views.Views
{
    /// <summary>
    /// Page for selecting a printer
    /// </summary>
    public class SelectPrinterPage : UserControl
    {
        /// <summary>
        /// Default initialization
        /// </summary>
        public SelectPrinterPage()
        {
            // Loads the paired XAML; without it the page shows no header, printer list or buttons.
            InitializeComponent(true);
        }

        /// <summary>
        /// Component init
        /// </summary>
        public void InitializeComponent(bool loadXaml = true)
        {
            if (loadXaml)
            {
                AvaloniaXamlLoader.Load(this);
            }
        }
    }
}
