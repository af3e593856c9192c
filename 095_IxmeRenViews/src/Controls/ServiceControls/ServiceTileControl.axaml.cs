/*
 * Defines a tile control whose display data and command are Avalonia styled properties, so markup
 * and styles can set or bind each value. The display data covers icon and image URLs, a title,
 * context, artist text, login and logout captions, an error flag and a group style key. Each CLR
 * property only forwards to GetValue or SetValue on its registered property, so both paths read
 * and write the same stored value. The constructor loads the paired XAML, and only after that can
 * the markup's bindings read these properties.
 */
using Avalonia;
using Avalonia.Controls;
using Avalonia.Controls.Templates;
using Avalonia.Markup.Xaml;
using IxmeRen.Abstractions.OnlineProviders;
using IxmeRen.ViewModels.Enum;
using IxmeRen.ViewModels.ViewModels.Base;
using IxmeRen.ViewModels.ViewModels.Templates;
using ReactiveUI;
using System.Reactive;

namespace IxmeRen.Views.Controls.ServiceControls;

public partial class ServiceTileControl : UserControl
{
    /// <summary>
    /// The `as` cast returns null when DataContext is unset or holds another type, instead of
    /// throwing. Setting this replaces DataContext outright, for this control and anything that
    /// inherits its DataContext.
    /// </summary>
    public ServiceTileViewModel ThisDataContext
    {
        get => DataContext as ServiceTileViewModel;
        set => DataContext = value;
    }
    public string ServiceTileIconUrl
    {
        get => GetValue(ServiceTileIconUrlProperty);
        set => SetValue(ServiceTileIconUrlProperty, value);
    }
    public ServiceGroupStyleKey GroupStyleKey
    {
        get => GetValue(GroupStyleKeyProperty);
        set => SetValue(GroupStyleKeyProperty, value);
    }
    /// <summary>
    /// Unlike the other text properties, this one is declared nullable, so null is an expected
    /// value here.
    /// </summary>
    public string? ImageUrl
    {
        get => GetValue(ImageUrlProperty);
        set => SetValue(ImageUrlProperty, value);
    }
    public string Title
    {
        get => GetValue(TitleProperty);
        set => SetValue(TitleProperty, value);
    }
    public string Context
    {
        get => GetValue(ContextProperty);
        set => SetValue(ContextProperty, value);
    }
    public string ArtistText
    {
        get => GetValue(ArtistTextProperty);
        set => SetValue(ArtistTextProperty, value);
    }
    public string LoginText
    {
        get => GetValue(LoginTextProperty);
        set => SetValue(LoginTextProperty, value);
    }
    public string LogoutText
    {
        get => GetValue(LogoutTextProperty);
        set => SetValue(LogoutTextProperty, value);
    }
    public bool ProviderStatusIsError
    {
        get => GetValue(ProviderStatusIsErrorProperty);
        set => SetValue(ProviderStatusIsErrorProperty, value);
    }
    /// <summary>
    /// The command's parameter type is SectionViewModelBase and its result is Unit, so whatever
    /// executes it must pass a section view model.
    /// </summary>
    public ReactiveCommand<SectionViewModelBase, Unit> Command
    {
        get => GetValue(CommandProperty);
        set => SetValue(CommandProperty, value);
    }

    /// <summary>
    /// None of these registrations supply a default, so each property starts at default(T): null
    /// for the strings and the command, false for the flag, and the enum's zero value for the style
    /// key.
    /// </summary>
    public static readonly StyledProperty<string> ServiceTileIconUrlProperty =
        AvaloniaProperty.Register<ServiceTileControl, string>("ServiceTileIconUrl");
    public static readonly StyledProperty<ServiceGroupStyleKey> GroupStyleKeyProperty =
        AvaloniaProperty.Register<ServiceTileControl, ServiceGroupStyleKey>("GroupStyleKey");
    public static readonly StyledProperty<string?> ImageUrlProperty =
        AvaloniaProperty.Register<ServiceTileControl, string?>("ImageUrl");
    public static readonly StyledProperty<ReactiveCommand<SectionViewModelBase, Unit>> CommandProperty =
            AvaloniaProperty.Register<ServiceTileControl, ReactiveCommand<SectionViewModelBase, Unit>>("Command");
    public static readonly StyledProperty<string> TitleProperty =
        AvaloniaProperty.Register<ServiceTileControl, string>("Title");
    public static readonly StyledProperty<string> ContextProperty =
        AvaloniaProperty.Register<ServiceTileControl, string>("Context");
    public static readonly StyledProperty<string> ArtistTextProperty =
        AvaloniaProperty.Register<ServiceTileControl, string>("ArtistText");
    public static readonly StyledProperty<string> LoginTextProperty =
        AvaloniaProperty.Register<ServiceTileControl, string>("LoginText");
    public static readonly StyledProperty<string> LogoutTextProperty =
        AvaloniaProperty.Register<ServiceTileControl, string>("LogoutText");
    public static readonly StyledProperty<bool> ProviderStatusIsErrorProperty =
        AvaloniaProperty.Register<ServiceTileControl, bool>("ProviderStatusIsError");

    public ServiceTileControl()
    {
        InitializeComponent();
    }

    /// <summary>
    /// The markup has to be loaded here, in the constructor, because the markup's elements and
    /// bindings only exist once this call has run.
    /// </summary>
    private void InitializeComponent()
    {
        AvaloniaXamlLoader.Load(this);
    }
}
