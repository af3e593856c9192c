/*
 * Page that loads its Avalonia markup when constructed, then stores the element named usrControl
 * in a field.
 */
using Avalonia.Controls;
using Avalonia.Markup.Xaml;
using IxmeRen.Views.Controls;

namespace IxmeRen.Views.Views
{
    public class SubmitHelpPage : NavigationBackFaqControl
    {
        internal global::Avalonia.Controls.UserControl usrControl;
        public SubmitHelpPage()
        {
            InitializeComponent();
        }
        /// <summary>
        /// With loadXaml false, markup loading is skipped but the usrControl lookup still runs.
        /// </summary>
        public void InitializeComponent(bool loadXaml = true)
        {
            if (loadXaml)
                AvaloniaXamlLoader.Load(this);
                    usrControl = this?.FindNameScope()?.Find<global::Avalonia.Controls.UserControl>("usrControl");
        }
    }
}
