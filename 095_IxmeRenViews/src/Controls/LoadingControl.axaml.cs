/*
 * A user control that exposes one styled string property, LoadingText, and loads its XAML layout
 * when constructed.
 */
using System.Diagnostics.CodeAnalysis;
using Avalonia;
using Avalonia.Collections;
using Avalonia.Controls;
using Avalonia.Controls.Primitives;
using Avalonia.Data;
using Avalonia.Markup.Xaml;
using Avalonia.Markup.Xaml.MarkupExtensions;
#pragma warning disable CS8618, CS0169

namespace IxmeRen.Views.Controls;

public partial class LoadingControl : UserControl
{
    /// <summary>
    /// Registered with a null default, no inheritance to child controls, and OneWay as the default
    /// binding mode.
    /// </summary>
    public static readonly StyledProperty<string> LoadingTextProperty =
        AvaloniaProperty.Register<LoadingControl, string>(nameof(LoadingText), default(string), false,
            BindingMode.OneWay, null, null, false);

    /// <summary>
    /// Reads and writes go through the Avalonia property system, so bindings and styles see the
    /// same value.
    /// </summary>
    public string LoadingText
    {
        get { return GetValue(LoadingTextProperty); }
        set { SetValue(LoadingTextProperty, value); }
    }

    public LoadingControl()
    {
        InitializeComponent();
    }
}
