/*
 * Loads its markup, caches the nested "usrControl" child from its name scope, and requests
 * keyboard focus once attached to the visual tree.
 */
using Avalonia.Controls;
using Avalonia.Input;
using Avalonia.Markup.Xaml;

namespace IxmeRen.Views.Controls.ServiceControls
{
    public class ContentControl : UserControl
    {
        internal UserControl? usrControl;
        public ContentControl()
        {
            InitializeComponent();
            AttachedToVisualTree += (_, _) => Focus();
        }

        public void InitializeComponent(bool loadXaml = true)
        {
            if (loadXaml)
            {
                AvaloniaXamlLoader.Load(this);
            }
            usrControl = this.FindNameScope()?.Find<UserControl>("usrControl");
        }
    }
}
