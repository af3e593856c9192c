using Avalonia.Controls;
using Avalonia.Markup.Xaml;

namespace IxmeRen.Views.Views.ContactSupport.HelpPages
{
    public partial class TransferPlaylistsToDjayProHelp : UserControl
    {
        public TransferPlaylistsToDjayProHelp()
        {
            InitializeComponent();
        }

        public void InitializeComponent(bool loadXaml = true)
        {
            if (loadXaml)
                AvaloniaXamlLoader.Load(this);
        }
    }
}
