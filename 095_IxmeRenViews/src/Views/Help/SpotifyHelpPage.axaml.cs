/*
 * Avalonia user control whose constructor fills itself from its associated markup when created.
 */
using Avalonia.Controls;

namespace IxmeRen.Views.Views.Help
{
    public class SpotifyHelpPage : UserControl
    {
        public SpotifyHelpPage()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Passing false skips loading the markup, leaving the control without its declared
        /// content.
        /// </summary>
        public void InitializeComponent(bool loadXaml = true) { if (loadXaml) { Avalonia.Markup.Xaml.AvaloniaXamlLoader.Load(this); } }
    }
}
