/*
 * Avalonia user control that exposes a confirm title, a confirm command and an enabled flag as
 * styled properties, so a parent view can set, style or bind them.
 */
using System.Windows.Input;
using Avalonia;
using Avalonia.Controls;

namespace IxmeRen.Views.Views.Commands.Controls;

public partial class CommandBottomControl : UserControl
{
    public static readonly StyledProperty<string?> ConfirmTitleProperty =
        AvaloniaProperty.Register<CommandBottomControl, string?>(nameof(ConfirmTitle));

    public string? ConfirmTitle { get => GetValue(ConfirmTitleProperty); set => SetValue(ConfirmTitleProperty, value); }

    public static readonly StyledProperty<ICommand?> ConfirmCommandProperty =
        AvaloniaProperty.Register<CommandBottomControl, ICommand?>(nameof(ConfirmCommand));

    public ICommand? ConfirmCommand { get => GetValue(ConfirmCommandProperty); set => SetValue(ConfirmCommandProperty, value); }

    /// <summary>
    /// The registered default is true, so confirm stays enabled unless a parent sets or binds this
    /// to false.
    /// </summary>
    public static readonly StyledProperty<bool> IsConfirmEnabledProperty =
        AvaloniaProperty.Register<CommandBottomControl, bool>(nameof(IsConfirmEnabled), true);

    public bool IsConfirmEnabled { get => GetValue(IsConfirmEnabledProperty); set => SetValue(IsConfirmEnabledProperty, value); }

    public CommandBottomControl()
    {
        // Loads the control's markup; without this call the control shows no content.
        this.InitializeComponent();
    }
}
