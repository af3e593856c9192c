/*
 * Window whose constructor loads its layout from Avalonia XAML through InitializeComponent, with
 * the rest of its behaviour inherited from CommandWindowBase.
 */
#pragma warning disable CS1591

using Avalonia.Controls;
using Avalonia.Controls.Primitives;
using Avalonia.Data;
using Avalonia.Markup.Xaml.MarkupExtensions;
using Avalonia.Markup.Xaml.MarkupExtensions.CompiledBindings;
using Avalonia.Media;
using Avalonia.Styling;
using IxmeRen.Abstractions.Localization;
using IxmeRen.Views.Controls;
using IxmeRen.Views.Views.Commands.Base;
using IxmeRen.Views.Views.Commands.Templates;

namespace IxmeRen.Views.Views.Commands;

public class ConfirmWindow : CommandWindowBase {
    public ConfirmWindow() {
        this.InitializeComponent();
    }
    /// <summary>
    /// Passing false for loadXaml skips AvaloniaXamlLoader.Load, so the window gets none of its
    /// XAML-defined content.
    /// </summary>
    public void InitializeComponent(bool loadXaml = true, bool attachDevTools = true)
    {
        if (loadXaml)
        {
            global::Avalonia.Markup.Xaml.AvaloniaXamlLoader.Load(this);
        }
    }
}
