/*
 * A content control that exposes a bindable user-info control slot and loads its paired XAML
 * markup on construction.
 */
using Avalonia;
using Avalonia.Controls;
using Avalonia.Controls.Primitives;
using Avalonia.Data;
using Avalonia.Data.Converters;
using Avalonia.Markup.Xaml;
using Avalonia.Media;
using Avalonia.Styling;
using ReactiveUI;

namespace IxmeRen.Views.Controls.ServiceSidebar.Templates;

public class ServiceSidebarTemplate : ContentControl {
    /// <summary>
    /// Registered as a styled property so styles and bindings can set it; no default is given, so
    /// it stays null until assigned.
    /// </summary>
    public static readonly StyledProperty<Control> UserInfoControlProperty = AvaloniaProperty.Register<ServiceSidebarTemplate, Control>(nameof(UserInfoControl));

    public Control UserInfoControl {
        get => GetValue(UserInfoControlProperty);
        set => SetValue(UserInfoControlProperty, value);
    }

    public ServiceSidebarTemplate() {
        InitializeComponent();
    }

    /// <summary>
    /// Passing false skips loading the markup.
    /// </summary>
    public void InitializeComponent(bool loadXaml = true) {
        if (loadXaml) {
            AvaloniaXamlLoader.Load(this);
        }
    }
}
