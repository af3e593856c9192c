/*
 * Code-behind for a command window whose layout comes from its XAML markup, which Avalonia loads
 * when the window is constructed.
 */
using Avalonia.Markup.Xaml;
using IxmeRen.Views.Views.Commands.Base;

namespace IxmeRen.Views.Views.Commands
{
    public class ReplaceInPlaylistWindow : CommandWindowBase
    {
        public ReplaceInPlaylistWindow()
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
