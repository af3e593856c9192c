using System.Diagnostics.CodeAnalysis;
using Avalonia.Controls;
using Avalonia.Markup.Xaml;

namespace IxmeRen.MessageBoxManager.Views;

/// <summary>
/// Asks for the link of a playlist or album of a service: the service's page to find it on, a text box for the link,
/// and Import and Cancel.
/// </summary>
[ExcludeFromCodeCoverage]
public class MsBoxImportByLinkWindow : Window
{
    public MsBoxImportByLinkWindow()
    {
        AvaloniaXamlLoader.Load(this);
    }
}
