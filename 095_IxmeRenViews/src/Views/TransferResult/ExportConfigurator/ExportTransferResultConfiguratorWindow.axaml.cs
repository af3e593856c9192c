/*
 * Sets up an Avalonia window whose code here only loads its XAML layout when constructed.
 */
using Avalonia;
using Avalonia.Controls;
using Avalonia.Controls.Primitives;
using Avalonia.Markup.Xaml;
using Avalonia.Threading;
using IxmeRen.Views.Controls;

namespace IxmeRen.Views.Views.TransferResult.ExportConfigurator
{
    /// <summary>
    /// Конфигуратор (игнорируемых) треков перед экспортом таблращультата
    /// </summary>
    public partial class ExportTransferResultConfiguratorWindow : Window
    {
        
        public ExportTransferResultConfiguratorWindow()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Loads the paired markup into this instance, so controls declared there exist once the
        /// constructor returns.
        /// </summary>
        private void InitializeComponent()
        {
            AvaloniaXamlLoader.Load(this);
        }

        
    }
}
