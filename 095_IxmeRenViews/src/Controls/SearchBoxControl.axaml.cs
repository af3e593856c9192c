/*
 * A search field user control whose text, watermark and layout sizes are styled properties that
 * markup can set or bind. The constructor loads the markup, finds the button named "Clear" and
 * subscribes to Text. That button is shown only while Text is non-empty. Clicking it runs
 * Clear_OnClick, which empties Text, so the same subscription then hides the button.
 */
using System;
using Avalonia;
using Avalonia.Controls;
using Avalonia.Interactivity;
using Avalonia.Markup.Xaml;
using ReactiveUI;

namespace IxmeRen.Views.Controls;

public partial class SearchBoxControl : UserControl
{
    /// <summary>
    /// Must match the button's name in the markup. Otherwise Find returns null and the subscription
    /// throws on its first value.
    /// </summary>
    private const string ClearButtonName = "Clear";
    /// <summary>
    /// Read by the TextBoxMarginProperty default below, so it must stay declared above it; static
    /// initializers run in text order.
    /// </summary>
    private static readonly bool IsMacOs = OperatingSystem.IsMacOS();

    /// <summary>
    /// With one-way as the default, a binding only flows from source to control, so a clear done
    /// here is not written back unless the binding asks for two-way.
    /// </summary>
    public static readonly StyledProperty<string?> TextProperty =
        AvaloniaProperty.Register<SearchBoxControl, string?>(nameof(Text), defaultBindingMode: Avalonia.Data.BindingMode.OneWay);

    public static readonly StyledProperty<string?> WatermarkProperty =
        AvaloniaProperty.Register<SearchBoxControl, string?>(nameof(Watermark), defaultBindingMode: Avalonia.Data.BindingMode.OneWay);

    public static readonly StyledProperty<Thickness> SearchButtonMarginProperty =
        AvaloniaProperty.Register<SearchBoxControl, Thickness>(nameof(SearchButtonMargin), new Thickness(10, 0, 6, 0));

    /// <summary>
    /// Default bottom margin is 2 on every platform except macOS, where it is 0.
    /// </summary>
    public static readonly StyledProperty<Thickness> TextBoxMarginProperty =
        AvaloniaProperty.Register<SearchBoxControl, Thickness>(nameof(TextBoxMargin),
            new Thickness(0, 0, 0, IsMacOs ? 0 : 2));

    public static readonly StyledProperty<Double> TextBoxFontSizeProperty =
        AvaloniaProperty.Register<SearchBoxControl, Double>(nameof(TextBoxFontSize), 14);

    public static readonly StyledProperty<Double> SearchIconSizeProperty =
        AvaloniaProperty.Register<SearchBoxControl, Double>(nameof(SearchIconSize), 25);

    public static readonly StyledProperty<Double> ClearButtonWidthProperty =
        AvaloniaProperty.Register<SearchBoxControl, Double>(nameof(ClearButtonWidth), 30);

    public static readonly StyledProperty<Double> ClearButtonSizeProperty =
        AvaloniaProperty.Register<SearchBoxControl, Double>(nameof(ClearButtonSize), 24);

    public Thickness TextBoxMargin
    {
        get => GetValue(TextBoxMarginProperty);
        set => SetValue(TextBoxMarginProperty, value);
    }

    public double TextBoxFontSize
    {
        get => GetValue(TextBoxFontSizeProperty);
        set => SetValue(TextBoxFontSizeProperty, value);
    }

    public Thickness SearchButtonMargin
    {
        get => GetValue(SearchButtonMarginProperty);
        set => SetValue(SearchButtonMarginProperty, value);
    }

    public double SearchIconSize
    {
        get => GetValue(SearchIconSizeProperty);
        set => SetValue(SearchIconSizeProperty, value);
    }

    public double ClearButtonWidth
    {
        get => GetValue(ClearButtonWidthProperty);
        set => SetValue(ClearButtonWidthProperty, value);
    }

    public double ClearButtonSize
    {
        get => GetValue(ClearButtonSizeProperty);
        set => SetValue(ClearButtonSizeProperty, value);
    }

    public string? Text
    {
        get => GetValue(TextProperty);
        set => SetValue(TextProperty, value);
    }

    public string? Watermark
    {
        get => GetValue(WatermarkProperty);
        set => SetValue(WatermarkProperty, value);
    }

    public SearchBoxControl()
    {
        InitializeComponent();
        var clearButton = this.Find<Button>(ClearButtonName);
        // WhenAnyValue emits the current value at once, so the button starts hidden while Text is
        // null or empty.
        this.WhenAnyValue(x => x.Text).Subscribe(x => clearButton!.IsVisible = !string.IsNullOrEmpty(x));
    }

    public void Clear_OnClick(object? sender, RoutedEventArgs e)
    {
        // The subscription in the constructor sees this empty value and hides the clear button.
        Text = string.Empty;
    }
}
