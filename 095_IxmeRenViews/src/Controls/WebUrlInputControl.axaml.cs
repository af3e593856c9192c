using Avalonia.Controls;
using Avalonia.Markup.Xaml;

namespace IxmeRen.Views.Controls;

/// <summary>
/// The page where a web page's address is pasted for a section to import (WebUrlInputViewModel).
/// </summary>
public class WebUrlInputControl : UserControl
{
    public WebUrlInputControl()
    {
        AvaloniaXamlLoader.Load(this);
    }
}
