using System;
using Avalonia;
using Avalonia.Controls;
using Avalonia.Input;

namespace IxmeRen.Abstractions.Controls;

/// <summary>
/// Text that opens <see cref="Url"/> in the system's browser (or mail program, for a mailto: address) when clicked.
/// Without a URL it is plain text.
/// </summary>
public class Hyperlink : TextBlock
{
    public static readonly StyledProperty<string> UrlProperty =
        AvaloniaProperty.Register<Hyperlink, string>(nameof(Url));

    protected override Type StyleKeyOverride => typeof(TextBlock);

    public Hyperlink()
    {
        Cursor = new Cursor(StandardCursorType.Hand);
        TextDecorations = Avalonia.Media.TextDecorations.Underline;
    }

    public string Url
    {
        get => GetValue(UrlProperty);
        set => SetValue(UrlProperty, value);
    }

    protected override void OnPointerReleased(PointerReleasedEventArgs e)
    {
        base.OnPointerReleased(e);
        if (e.InitialPressMouseButton != MouseButton.Left || string.IsNullOrEmpty(Url)
            || !Uri.TryCreate(Url, UriKind.Absolute, out var uri))
            return;
        TopLevel.GetTopLevel(this)?.Launcher.LaunchUriAsync(uri);
        e.Handled = true;
    }
}
