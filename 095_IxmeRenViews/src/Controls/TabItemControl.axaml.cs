/*
 * A user control whose two string styled properties, Text and IconPath, can be set from styles,
 * bindings or code; the constructor loads its paired markup.
 */
using Avalonia;
using Avalonia.Controls;
using Avalonia.Interactivity;
using Avalonia.Markup.Xaml;
using Avalonia.Media;
using Avalonia.Styling;

namespace IxmeRen.Views.Controls
{
    public partial class TabItemControl : UserControl
    {
        /// <summary>
        /// Registered with no default, so Text reads null until something sets it.
        /// </summary>
        public static readonly StyledProperty<string> TextProperty =
            AvaloniaProperty.Register<TabItemControl, string>("Text");

        public string Text
        {
            get => GetValue(TextProperty);
            set => SetValue(TextProperty, value);
        }

        /// <summary>
        /// Like Text, defaults to null until set.
        /// </summary>
        public static readonly StyledProperty<string> IconPathProperty =
            AvaloniaProperty.Register<TabItemControl, string>("IconPath");

        public string IconPath
        {
            get => GetValue(IconPathProperty);
            set => SetValue(IconPathProperty, value);
        }

        public TabItemControl()
        {
            // Loads the control's markup, so its content exists before first use.
            InitializeComponent();
        }
    }
}
