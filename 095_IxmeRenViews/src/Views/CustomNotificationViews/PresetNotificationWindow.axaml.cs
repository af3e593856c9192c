/*
 * Builds the notification window, with the constructor only loading markup and resolving named
 * elements through InitializeComponent.
 */
using Avalonia;
using Avalonia.Controls;
using Avalonia.Interactivity;
using Avalonia.Markup.Xaml;

namespace IxmeRen.Views.Views.CustomNotificationViews
{
    public partial class PresetNotificationWindow : Window
    {
        public PresetNotificationWindow()
        {
            InitializeComponent();
        }
    }
}
