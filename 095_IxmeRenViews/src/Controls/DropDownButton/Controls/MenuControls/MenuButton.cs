using System;
using Avalonia;
using Avalonia.Controls;
using Avalonia.Layout;

namespace IxmeRen.Views.Controls.DropDownButton.Controls.MenuControls;

/// <summary>
/// An item of the drop-down menus: the icon at <see cref="IconSource"/> and <see cref="Text"/> side by side, styled
/// as a plain button (the menu template styles buttons, and its "OnlineMode" class).
/// </summary>
public class MenuButton : Button
{
    public static readonly StyledProperty<string> TextProperty =
        AvaloniaProperty.Register<MenuButton, string>(nameof(Text));

    public static readonly StyledProperty<string> IconSourceProperty =
        AvaloniaProperty.Register<MenuButton, string>(nameof(IconSource));

    public MenuButton()
    {
        HorizontalAlignment = HorizontalAlignment.Stretch;
        HorizontalContentAlignment = HorizontalAlignment.Left;
        Background = Avalonia.Media.Brushes.Transparent;
        Content = new StackPanel
        {
            Orientation = Orientation.Horizontal,
            Spacing = 10,
            Margin = new Thickness(10, 4),
            Children =
            {
                new AsyncImage
                {
                    RescaleToHeight = 18,
                    RescaleToWidth = 18,
                    VerticalAlignment = VerticalAlignment.Center,
                    [!AsyncImage.AsyncSourceProperty] = this[!IconSourceProperty]
                },
                new TextBlock
                {
                    VerticalAlignment = VerticalAlignment.Center,
                    [!TextBlock.TextProperty] = this[!TextProperty]
                }
            }
        };
    }

    protected override Type StyleKeyOverride => typeof(Button);

    public string Text
    {
        get => GetValue(TextProperty);
        set => SetValue(TextProperty, value);
    }

    public string IconSource
    {
        get => GetValue(IconSourceProperty);
        set => SetValue(IconSourceProperty, value);
    }
}
