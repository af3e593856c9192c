/*
 * A help page view that reuses the navigation-back FAQ base and loads its paired XAML when
 * constructed.
 */
using Avalonia.Layout;
using Avalonia.Markup.Xaml.Styling;
using IxmeRen.Abstractions.Localization;
using IxmeRen.Views.Controls;
using IxmeRen.Views.Views.ContactSupport.HelpPages.Templates;

namespace IxmeRen.Views.Views.Help
{
    public class YoutubeMusicHelpPage : NavigationBackFaqControl
    {
        public YoutubeMusicHelpPage()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Xaml Designer
        /// </summary>
        public void InitializeComponent(bool loadXaml = true) {
            if (loadXaml)
				global::Avalonia.Markup.Xaml.AvaloniaXamlLoader.Load(this);
		}
    }
}
