/*
 * Loads the window's XAML on construction, then keeps the Window named "MessageBox" from its name
 * scope in a field.
 */
using System.Diagnostics.CodeAnalysis;
using Avalonia.Controls;
using Avalonia.Markup.Xaml;

namespace IxmeRen.MessageBoxManager.Views;

[ExcludeFromCodeCoverage]
public class MessageBoxWithButtonsWindow : Window
{
    // ReSharper disable once InconsistentNaming
    internal Window MessageBox;

    public MessageBoxWithButtonsWindow()
    {
        InitializeComponent();
    }

    /// <summary>
    /// Passing false skips XAML loading; MessageBox becomes null when the window has no name scope.
    /// </summary>
    public void InitializeComponent(bool loadXaml = true)
    {
        if (loadXaml) AvaloniaXamlLoader.Load(this);
        MessageBox = this.FindNameScope()?.Find<Window>("MessageBox");
    }
}
