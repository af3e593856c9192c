/*
 * Code-behind for a user control that exposes two styled properties, the webhook endpoint it shows
 * and a command that deletes it, so a parent view can bind both on each item; the control itself
 * only loads its markup.
 */
using System.Windows.Input;
using Avalonia;
using Avalonia.Controls;
using IxmeRen.ViewModels.Models.Settings.WebHooksSettings;
using IxmeRen.ViewModels.ViewModels.CommonViewModels;

namespace IxmeRen.Views.Views.Settings.WebHooksSettings.Controls
{
    public partial class WebHookEndpointControl : UserControl
    {
        /// <summary>
        /// Registered with Avalonia's styled-property system, so the value can come from a binding
        /// or style and is read back through GetValue.
        /// </summary>
        public static readonly StyledProperty<WebHookEndpoint> EndpointProperty =
            AvaloniaProperty.Register<WebHookEndpointControl, WebHookEndpoint>(nameof(Endpoint));

        public WebHookEndpoint Endpoint
        {
            get => GetValue(EndpointProperty);
            set => SetValue(EndpointProperty, value);
        }
        
        public static readonly StyledProperty<ICommand> DeleteWebHookEndpointCommandProperty =
            AvaloniaProperty.Register<WebHookEndpointControl, ICommand>(nameof(DeleteWebHookEndpointCommand));

        public ICommand DeleteWebHookEndpointCommand
        {
            get => GetValue(DeleteWebHookEndpointCommandProperty);
            set => SetValue(DeleteWebHookEndpointCommandProperty, value);
        }   

        public WebHookEndpointControl()
        {
            this.InitializeComponent();
        }
    }
}
