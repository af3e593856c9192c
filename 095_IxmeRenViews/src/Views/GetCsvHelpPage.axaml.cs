/*
 * Avalonia page, subclassing NavigationBackFaqControl, whose constructor loads its XAML markup.
 */
using Avalonia.Markup.Xaml;
using IxmeRen.Views.Controls;

namespace IxmeRen.Views.Views
{
    public class GetCsvHelpPage: NavigationBackFaqControl 
    {
        public GetCsvHelpPage()
        {
            this.InitializeComponent();
        }

        /// <summary>
        /// Passing false skips AvaloniaXamlLoader, so no markup-defined content is loaded.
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
