/*
 * Defines a user control with three styled properties (text, an image link string and a step
 * number) that styles, bindings or setters can supply.
 */
using Avalonia;
using Avalonia.Controls;
using Avalonia.Media;
using IxmeRen.Abstractions.Localization;
using IxmeRen.Views.Controls;

namespace IxmeRen.Views.Views.CustomNotificationViews.Affiliate;

public partial class AffiliateStep : UserControl
{
    /// <summary>
    /// No default value is given, so Text reads as null until it is set.
    /// </summary>
    public static readonly StyledProperty<string> TextProperty =
        AvaloniaProperty.Register<AffiliateStep, string>(nameof(Text));
    
    public string Text
    {
        get => GetValue(TextProperty);
        set => SetValue(TextProperty, value);
    }
    
    public static readonly StyledProperty<string> ImageLinkProperty =
        AvaloniaProperty.Register<AffiliateStep, string>(nameof(ImageLink));

    public string ImageLink
    {
        get => GetValue(ImageLinkProperty);
        set => SetValue(ImageLinkProperty, value);
    }
    
    /// <summary>
    /// With no default supplied, StepNumber starts at 0.
    /// </summary>
    public static readonly StyledProperty<int> StepNumberProperty =
        AvaloniaProperty.Register<AffiliateStep, int>(nameof(StepNumber));
    
    public int StepNumber
    {
        get => GetValue(StepNumberProperty);
        set => SetValue(StepNumberProperty, value);
    }
    public AffiliateStep()
    {
        // Builds the control's content; it must run before the control is used.
        InitializeComponent();
    }
}
