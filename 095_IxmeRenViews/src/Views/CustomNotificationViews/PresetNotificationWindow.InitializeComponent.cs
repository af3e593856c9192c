/*
 * Loads the window's XAML markup, then binds the PresetWindow field to the element of that name.
 */
using Avalonia;
using Avalonia.Controls;
using Avalonia.Markup.Xaml;
#pragma warning disable 1591

namespace IxmeRen.Views.Views.CustomNotificationViews
{
    partial class PresetNotificationWindow : global::Avalonia.Controls.Window
    {
        internal global::Avalonia.Controls.Window PresetWindow;

        public void InitializeComponent(bool loadXaml = true, bool attachDevTools = true)
        {
            if (loadXaml)
            {
                AvaloniaXamlLoader.Load(this);
            }
            var nameScope = this.FindNameScope();
            PresetWindow = nameScope?.Find<global::Avalonia.Controls.Window>("PresetWindow");
        }
    }
}
#pragma warning restore 1591
