/*
 * Code-behind for a command window; the constructor loads its XAML markup, and calling
 * InitializeComponent with loadXaml false would skip that load.
 */
using Avalonia.Markup.Xaml;
using IxmeRen.Views.Views.Commands.Base;

namespace IxmeRen.Views.Views.Commands
{
    public class SelectTrackForRelatingWindow : CommandWindowBase
    {
        public SelectTrackForRelatingWindow()
        {
            InitializeComponent();
        }

        public void InitializeComponent(bool loadXaml = true, bool attachDevTools = true)
        {
            if (loadXaml)
            {
                AvaloniaXamlLoader.Load(this);
            }
        }
    }
}
