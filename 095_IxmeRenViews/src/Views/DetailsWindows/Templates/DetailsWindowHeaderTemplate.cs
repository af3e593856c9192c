using Avalonia;
using Avalonia.Controls;
using Avalonia.Layout;
using Avalonia.Media;
using IxmeRen.Views.Controls;

namespace IxmeRen.Views.Views.DetailsWindows.Templates;

/// <summary>
/// The header row of the details and notification windows: <see cref="Title"/> in a text block named "Header" (which
/// the windows style), and the button that closes the window.
/// </summary>
public class DetailsWindowHeaderTemplate : UserControl
{
    public static readonly StyledProperty<string> TitleProperty =
        AvaloniaProperty.Register<DetailsWindowHeaderTemplate, string>(nameof(Title));

    public DetailsWindowHeaderTemplate()
    {
        var header = new TextBlock
        {
            Name = "Header",
            FontSize = 24,
            FontWeight = FontWeight.SemiBold,
            TextWrapping = TextWrapping.Wrap,
            VerticalAlignment = VerticalAlignment.Center,
            [!TextBlock.TextProperty] = this[!TitleProperty]
        };
        var closeButton = new CloseWindowButton
        {
            HorizontalAlignment = HorizontalAlignment.Right,
            VerticalAlignment = VerticalAlignment.Top
        };
        Grid.SetColumn(closeButton, 1);
        Content = new Grid
        {
            ColumnDefinitions = new ColumnDefinitions("*,Auto"),
            Children = { header, closeButton }
        };
    }

    public string Title
    {
        get => GetValue(TitleProperty);
        set => SetValue(TitleProperty, value);
    }
}
