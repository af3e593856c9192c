/*
 * Welcome-page code-behind: loads its XAML, caches the named child controls in fields, and takes
 * keyboard focus each time it joins a visual tree.
 */
using Avalonia;
using Avalonia.Controls;
using Avalonia.Interactivity;
using Avalonia.Markup.Xaml;
using Avalonia.Xaml.Interactions.Core;
using Avalonia.Xaml.Interactivity;
using IxmeRen.Views.Controls;

namespace IxmeRen.Views.Views
{
    public class WelcomePage: UserControl
    {
		internal UserControl usrControl;
		internal Avalonia.Controls.Button ShowPrevious;
		internal Border ContentBorder;
		internal Avalonia.Controls.Image WelcomeImage;
		internal Avalonia.Controls.Button ShowNext;
        
        public WelcomePage()
        {
            InitializeComponent();
            // Focus is requested on attach rather than directly in the constructor, because a
            // control outside a visual tree cannot take focus.
            this.AttachedToVisualTree += (_, _) =>
            {
                this.Focus();
            };
        }
        
        public void InitializeComponent(bool loadXaml = true)
        {
            if (loadXaml)
                AvaloniaXamlLoader.Load(this);
            this.usrControl = this.FindNameScope()?.Find<UserControl>("usrControl");
            this.ShowPrevious = this.FindNameScope()?.Find<Avalonia.Controls.Button>("ShowPrevious");
            this.ContentBorder = this.FindNameScope()?.Find<Border>("ContentBorder");
            this.WelcomeImage = this.FindNameScope()?.Find<Avalonia.Controls.Image>("WelcomeImage");
            this.ShowNext = this.FindNameScope()?.Find<Avalonia.Controls.Button>("ShowNext");
        }
    }
}
