/*
 * Loads the control's XAML markup, then finds the ScrollViewer named "Scroll" and the
 * ItemsRepeater named "topRepeater" in its name scope and stores them in fields.
 */
using Avalonia.Controls;
using Avalonia.Markup.Xaml;

#pragma warning disable 1591, 0169, 1998

namespace IxmeRen.Views.Controls
{
    public class LoggedServicesControl : UserControl
    {
        internal global::Avalonia.Controls.ScrollViewer Scroll;
        internal global::Avalonia.Controls.ItemsRepeater topRepeater;

        public LoggedServicesControl()
        {
            InitializeComponent(true);
        }

        /// <summary>
        /// If no name scope is found, the null-conditional lookups leave both fields null.
        /// </summary>
        public void InitializeComponent(bool loadXaml = true)
        {
        if (loadXaml) {
            AvaloniaXamlLoader.Load(this);
        }
        Scroll = this.FindNameScope()?.Find<global::Avalonia.Controls.ScrollViewer>("Scroll");
            topRepeater = this.FindNameScope()?.Find<global::Avalonia.Controls.ItemsRepeater>("topRepeater");
        }
    }
}
