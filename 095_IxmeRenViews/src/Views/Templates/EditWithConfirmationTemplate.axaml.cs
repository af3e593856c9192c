/*
 * Provides a content control that exposes confirm and decline commands, each with a parameter,
 * plus an EditWithConfirmationViewModel, as bindable Avalonia properties. The commands are direct
 * properties kept in private fields, while the parameters and view model are styled properties
 * held by the property system. The constructor calls the parameterless InitializeComponent, which
 * only loads the XAML.
 */
using Avalonia;
using Avalonia.Controls;
using IxmeRen.ViewModels.ViewModels.CommonViewModels;
using System.Windows.Input;

namespace IxmeRen.Views.Views.Templates;

public class EditWithConfirmationTemplate : ContentControl
{
    /// <summary>
    /// With data validation enabled, errors raised by a binding to this property are reported as
    /// validation errors on the control.
    /// </summary>
    public static readonly DirectProperty<EditWithConfirmationTemplate, ICommand?> ConfirmCommandProperty =
        AvaloniaProperty.RegisterDirect<EditWithConfirmationTemplate, ICommand?>(nameof(ConfirmCommand),
            o => o.ConfirmCommand,
            (o, v) => o.ConfirmCommand = v,
            enableDataValidation: true);

    public static readonly StyledProperty<object?> ConfirmCommandParameterProperty =
        AvaloniaProperty.Register<EditWithConfirmationTemplate, object?>(nameof(ConfirmCommandParameter));

    public static readonly DirectProperty<EditWithConfirmationTemplate, ICommand?> DeclineCommandProperty =
        AvaloniaProperty.RegisterDirect<EditWithConfirmationTemplate, ICommand?>(nameof(DeclineCommand),
            o => o.DeclineCommand,
            (o, v) => o.DeclineCommand = v,
            enableDataValidation: true);

    public static readonly StyledProperty<object?> DeclineCommandParameterProperty =
        AvaloniaProperty.Register<EditWithConfirmationTemplate, object?>(nameof(DeclineCommandParameter));

    public static readonly StyledProperty<EditWithConfirmationViewModel?> ViewModelProperty =
        AvaloniaProperty.Register<EditWithConfirmationTemplate, EditWithConfirmationViewModel?>(nameof(ViewModel));

    private ICommand? _confirmCommand;

    private ICommand? _declineCommand;

    /// <summary>
    /// Set only by the public InitializeComponent overload. It stays null when there is no name
    /// scope or no element with this name.
    /// </summary>
    internal ContentControl? EditWithConfirmationTemplateRootControl;

    public ICommand? ConfirmCommand
    {
        get => _confirmCommand;
        // SetAndRaise updates the field and raises a change notification only when the new value
        // differs, so bindings see the update.
        set => SetAndRaise(ConfirmCommandProperty, ref _confirmCommand, value);
    }

    public object? ConfirmCommandParameter
    {
        get => GetValue(ConfirmCommandParameterProperty);
        set => SetValue(ConfirmCommandParameterProperty, value);
    }

    public ICommand? DeclineCommand
    {
        get => _declineCommand;
        set => SetAndRaise(DeclineCommandProperty, ref _declineCommand, value);
    }

    public object? DeclineCommandParameter
    {
        get => GetValue(DeclineCommandParameterProperty);
        set => SetValue(DeclineCommandParameterProperty, value);
    }

    public EditWithConfirmationViewModel? ViewModel
    {
        get => GetValue(ViewModelProperty);
        set => SetValue(ViewModelProperty, value);
    }

    public EditWithConfirmationTemplate()
    {
        InitializeComponent();
    }

    private void InitializeComponent()
    {
        Avalonia.Markup.Xaml.AvaloniaXamlLoader.Load(this);
    }

    /// <summary>
    /// When loadXaml is false, only the root control lookup runs, so the XAML must already be
    /// loaded.
    /// </summary>
    public void InitializeComponent(bool loadXaml = true)
    {
        if (loadXaml)
        {
            Avalonia.Markup.Xaml.AvaloniaXamlLoader.Load(this);
        }
        EditWithConfirmationTemplateRootControl = this.FindNameScope()?.Find<ContentControl>("EditWithConfirmationTemplateRootControl");
    }

}
