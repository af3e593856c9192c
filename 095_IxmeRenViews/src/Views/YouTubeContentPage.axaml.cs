/*
 * Avalonia user control that builds its content from its paired XAML when constructed.
 */
using Avalonia.Controls;
using Avalonia.Markup.Xaml;

namespace IxmeRen.Views.Views
{
    public class YouTubeContentPage : UserControl
    {
        public YouTubeContentPage()
        {
            InitializeComponent();
        }


        /// <summary>
        /// Passing false skips loading, so the control gets none of its markup-defined content.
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
