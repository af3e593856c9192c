/*
 * Code-behind for a header control that exposes two styled string properties, Title and
 * TracksCount, which XAML and bindings can set. The constructor loads the markup and then looks up
 * a named root control in the control's name scope.
 */
using Avalonia;
using Avalonia.Controls;
using Avalonia.Markup.Xaml;

namespace IxmeRen.Views.Views.TransferResult.TransferResultControls;

public class TransferResultExpanderHeaderTitle : UserControl
{
    /// <summary>
    /// This stays null if the name scope or the named element is missing, because the lookup uses a
    /// null-conditional call.
    /// </summary>
    internal UserControl? TransferResultExpanderHeaderTitleRootControl;

    public string Title
    {
        get => GetValue(TitleProperty);
        set => SetValue(TitleProperty, value);
    }

    public string TracksCount
    {
        get => GetValue(TracksCountProperty);
        set => SetValue(TracksCountProperty, value);
    }

    public TransferResultExpanderHeaderTitle()
    {
        InitializeComponent();
    }

    public void InitializeComponent(bool loadXaml = true)
    {
        if (loadXaml)
        {
            AvaloniaXamlLoader.Load(this);
        }
        
        this.TransferResultExpanderHeaderTitleRootControl = this.FindNameScope()?.Find<UserControl>("TransferResultExpanderHeaderTitleRootControl");
    }

    /// <summary>
    /// With no default given, the value stays null until something sets it.
    /// </summary>
    public static readonly StyledProperty<string?> TitleProperty =
        AvaloniaProperty.Register<TransferResultExpanderHeaderTitle, string?>(nameof(Title));

    public static readonly StyledProperty<string?> TracksCountProperty =
        AvaloniaProperty.Register<TransferResultExpanderHeaderTitle, string?>(nameof(TracksCount));
}
