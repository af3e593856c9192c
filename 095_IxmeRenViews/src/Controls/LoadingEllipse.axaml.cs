/*
 * A loading-indicator user control that exposes six double styled properties, as a width and
 * height for each of an outer, inner and alternate-reverse ring, and loads its visual content from
 * its XAML markup when constructed. Because they are styled properties, values can come from
 * styles, bindings or direct assignment.
 */
using Avalonia;
using Avalonia.Controls;
using Avalonia.Controls.Shapes;
using Avalonia.Markup.Xaml;
using Avalonia.Media;

namespace IxmeRen.Views.Controls;

public partial class LoadingEllipse : UserControl {
    #region Public Properties

    /// <summary>
    /// Registered with no default value, so each of the six properties reads 0.0 until something
    /// sets it; no coercion or validation is attached, so negative values are stored as given.
    /// </summary>
    public static readonly StyledProperty<double> OuterRingWidthProperty =
        AvaloniaProperty.Register<LoadingEllipse, double>(nameof(OuterRingWidth));

    public static readonly StyledProperty<double> OuterRingHeightProperty =
        AvaloniaProperty.Register<LoadingEllipse, double>(nameof(OuterRingHeight));

    public static readonly StyledProperty<double> InnerRingWidthProperty =
        AvaloniaProperty.Register<LoadingEllipse, double>(nameof(InnerRingWidth));

    public static readonly StyledProperty<double> InnerRingHeightProperty =
        AvaloniaProperty.Register<LoadingEllipse, double>(nameof(InnerRingHeight));

    public static readonly StyledProperty<double> AlternateReverseRingWidthProperty =
        AvaloniaProperty.Register<LoadingEllipse, double>(nameof(AlternateReverseRingWidth));

    public static readonly StyledProperty<double> AlternateReverseRingHeightProperty =
        AvaloniaProperty.Register<LoadingEllipse, double>(nameof(AlternateReverseRingHeight));

    /// <summary>
    /// Wrappers route through GetValue/SetValue so a local set here joins Avalonia's value-priority
    /// system rather than overwriting a plain field.
    /// </summary>
    public double OuterRingWidth {
        get => GetValue(OuterRingWidthProperty);
        set => SetValue(OuterRingWidthProperty, value);
    }

    public double OuterRingHeight {
        get => GetValue(OuterRingHeightProperty);
        set => SetValue(OuterRingHeightProperty, value);
    }

    public double InnerRingWidth {
        get => GetValue(InnerRingWidthProperty);
        set => SetValue(InnerRingWidthProperty, value);
    }

    public double InnerRingHeight {
        get => GetValue(InnerRingHeightProperty);
        set => SetValue(InnerRingHeightProperty, value);
    }

    public double AlternateReverseRingWidth {
        get => GetValue(AlternateReverseRingWidthProperty);
        set {
            SetValue(AlternateReverseRingWidthProperty, value);
        }
    }

    public double AlternateReverseRingHeight {
        get => GetValue(AlternateReverseRingHeightProperty);
        set {
            SetValue(AlternateReverseRingHeightProperty, value);
        }
    }

    #endregion
    #region Private Fields

    #endregion
    #region Constructors

    public LoadingEllipse() {
        // Must run in the constructor so the markup-defined content exists before the control is
        // shown.
        InitializeComponent();
    }

    #endregion

    /// <summary>
    /// Loads the XAML markup paired with this class into this instance.
    /// </summary>
    private void InitializeComponent() {
        AvaloniaXamlLoader.Load(this);
    }
}
