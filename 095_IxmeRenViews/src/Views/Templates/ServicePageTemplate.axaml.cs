/*
 * Page control that loads its XAML markup when constructed and exposes a styled property holding
 * the control to show as its sidebar.
 */
using System;

using Avalonia;
using Avalonia.Controls;
using Avalonia.Markup.Xaml;
using Avalonia.Data;
namespace IxmeRen.Views.Views.Templates
{
    public class ServicePageTemplate : IxmeRen.Views.Controls.ServiceControls.ContentControl
    {
        /// <summary>
        /// Reads and writes go through the styled property, so styles and bindings can supply the
        /// sidebar.
        /// </summary>
        public Control ServiceSidebarTemplate { get => GetValue(ServiceSidebarTemplateProperty); set => SetValue(ServiceSidebarTemplateProperty, value); }
        public ServicePageTemplate() { InitializeComponent(true); }
        /// <summary>
        /// Passing false skips loading the markup.
        /// </summary>
        public void InitializeComponent(bool loadXaml = true) { if ((loadXaml)) { AvaloniaXamlLoader.Load(this); } }
        /// <summary>
        /// Defaults to null, is not inherited, binds one-way by default, and has no validation or
        /// coercion callback.
        /// </summary>
        public static readonly StyledProperty<Control> ServiceSidebarTemplateProperty = AvaloniaProperty.Register<ServicePageTemplate, Control>("ServiceSidebarTemplate", default(Control), false, BindingMode.OneWay, default(global::System.Func<Control, bool>), default(global::System.Func<global::Avalonia.AvaloniaObject, Control, Control>), false);
    }
}
