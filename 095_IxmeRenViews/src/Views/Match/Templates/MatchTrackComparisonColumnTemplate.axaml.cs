/*
 * Exposes a desired and a found characteristic string and a search-result grade category as
 * Avalonia styled properties, so its markup can bind to and style them. Each wrapper property
 * reads and writes through GetValue/SetValue, so bindings, styles and change notification all go
 * through the property system.
 */
using Avalonia;
using Avalonia.Controls;
using Avalonia.Markup.Xaml;
using IxmeRen.ViewModels.Enum;

namespace IxmeRen.Views.Views.Match.Templates;

public partial class MatchTrackComparisonColumnTemplate : ContentControl
{
    /// <summary>
    /// Neither string property gives a default, so both start as null until set or bound.
    /// </summary>
    public static readonly StyledProperty<string?> DesiredCharacteristicProperty = AvaloniaProperty.Register<MatchTrackComparisonColumnTemplate, string?>(nameof(DesiredCharacteristic));
    public static readonly StyledProperty<string?> FoundCharacteristicProperty = AvaloniaProperty.Register<MatchTrackComparisonColumnTemplate, string?>(nameof(FoundCharacteristic));
    /// <summary>
    /// With no default given, this starts at the enum's default (zero) value.
    /// </summary>
    public static readonly StyledProperty<SearchResultGradeCategory> SearchResultGradeCategoryProperty = AvaloniaProperty.Register<MatchTrackComparisonColumnTemplate, SearchResultGradeCategory>(nameof(SearchResultGradeCategory));
    
    public string? DesiredCharacteristic
    {
        get => GetValue(DesiredCharacteristicProperty);
        set => SetValue(DesiredCharacteristicProperty, value);
    }

    public string? FoundCharacteristic
    {
        get => GetValue(FoundCharacteristicProperty);
        set => SetValue(FoundCharacteristicProperty, value);
    }

    public SearchResultGradeCategory SearchResultGradeCategory
    {
        get => GetValue(SearchResultGradeCategoryProperty);
        set => SetValue(SearchResultGradeCategoryProperty, value);
    }

    public MatchTrackComparisonColumnTemplate()
    {
        // Loads this control's markup, so it must run before any templated content is used.
        InitializeComponent();
    }
}
