/*
 * Avalonia header control that exposes styled properties (service title, logo key, selected media
 * item, default cover, cover visibility and injected inner content) for its paired XAML markup and
 * host views to bind and style; the constructor loads that markup.
 */
using Avalonia;
using Avalonia.Controls;
using Avalonia.Controls.Presenters;
using Avalonia.Markup.Xaml;
using IxmeRen.ViewModels.Enum;
using IxmeRen.ViewModels.Models.MusicItems.Base;

namespace IxmeRen.Views.Controls.ServiceControls.Base;

public partial class ItemHeaderControl : UserControl
{
    /// <summary>
    /// Registered without a default value, so it starts as null until set or bound.
    /// </summary>
    public static readonly StyledProperty<string?> ServiceTitleProperty =
        AvaloniaProperty.Register<ItemHeaderControl, string?>(nameof(ServiceTitle));

    public string? ServiceTitle
    {
        get => GetValue(ServiceTitleProperty);
        set => SetValue(ServiceTitleProperty, value);
    }

    /// <summary>
    /// No default is given, so an unset key holds the enum's zero value.
    /// </summary>
    public static readonly StyledProperty<LogoStyleKey> ServiceLogoKeyProperty =
       AvaloniaProperty.Register<ItemHeaderControl, LogoStyleKey>(nameof(ServiceLogoKey));

    public LogoStyleKey ServiceLogoKey
    {
        get => GetValue(ServiceLogoKeyProperty);
        set => SetValue(ServiceLogoKeyProperty, value);
    }

    /// <summary>
    /// Typed to the base class, so any derived item with tracks can be assigned.
    /// </summary>
    public static readonly StyledProperty<IxmeRenWithTracksBase?> SelectedMediaItemProperty =
        AvaloniaProperty.Register<ItemHeaderControl, IxmeRenWithTracksBase?>(nameof(SelectedMediaItem));

    public IxmeRenWithTracksBase? SelectedMediaItem
    {
        get => GetValue(SelectedMediaItemProperty);
        set => SetValue(SelectedMediaItemProperty, value);
    }

    public static readonly StyledProperty<string?> DefaultCoverProperty =
        AvaloniaProperty.Register<ItemHeaderControl, string?>(nameof(DefaultCover));

    public string? DefaultCover
    {
        get => GetValue(DefaultCoverProperty);
        set => SetValue(DefaultCoverProperty, value);
    }

    /// <summary>
    /// Starts as false, since Register receives no default value.
    /// </summary>
    public static readonly StyledProperty<bool> IsCoverVisibleProperty =
        AvaloniaProperty.Register<ItemHeaderControl, bool>(nameof(IsCoverVisible));

    public bool IsCoverVisible
    {
        get => GetValue(IsCoverVisibleProperty);
        set => SetValue(IsCoverVisibleProperty, value);
    }

    /// <summary>
    /// Lets the host supply its own control to place inside the header.
    /// </summary>
    public static readonly StyledProperty<Control?> InnerContentProperty =
        AvaloniaProperty.Register<ItemHeaderControl, Control?>(nameof(InnerContent));

    public Control? InnerContent
    {
        get => GetValue(InnerContentProperty);
        set => SetValue(InnerContentProperty, value);
    }

    public ItemHeaderControl()
    {
        // Builds the visual tree from the paired XAML file; without it the control renders
        // nothing.
        AvaloniaXamlLoader.Load(this);
    }
}
