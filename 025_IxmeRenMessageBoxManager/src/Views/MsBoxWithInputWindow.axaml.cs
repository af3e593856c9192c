using System.Diagnostics.CodeAnalysis;
using Avalonia.Controls;
using Avalonia.Markup.Xaml;

namespace IxmeRen.MessageBoxManager.Views;

/// <summary>
/// Asks for a line of text: the view model's title, a text box for its Text and its left and right buttons.
/// </summary>
[ExcludeFromCodeCoverage]
public class MsBoxWithInputWindow : Window
{
    public MsBoxWithInputWindow()
    {
        AvaloniaXamlLoader.Load(this);
    }
}
